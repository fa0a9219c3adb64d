/*
 * Builds a fresh ce603.mdb for each test with the sqlite3 shell, from the ce603.sql schema beside
 * the test assembly plus two MeterType rows. The database lives in a new temporary folder that
 * becomes the working directory, so it is found by its bare name. The tests open the additional
 * modes form, click its data menu items by reflection and fill grid rows. They then check either
 * the grid or the rows that sqlite3 reads back. Dispose restores the working directory and deletes
 * the folder; xUnit builds a new instance for each test, so no database is shared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CE603.Plugin;
using CE603_Plugin.Defines;
using Xunit;

namespace CE603.Tests
{
    /// <summary>
    /// Data menu of the additional modes form against a fresh ce603.mdb made from the shipped schema
    /// in a folder of its own, which is the working folder while a test runs.
    /// </summary>
    [Collection("UI")]
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Captured by the field initializer, before the constructor changes the directory.
        /// </summary>
        private readonly string savedDirectory = Environment.CurrentDirectory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ce603db-" + Guid.NewGuid().ToString("N"));

        public DatabaseTests()
        {
            Directory.CreateDirectory(folder);
            // This changes the directory for the whole process. The assembly-wide ban on parallel
            // tests keeps other tests from seeing it.
            Environment.CurrentDirectory = folder;
            // The schema runs first. ".parameter init" then creates the shell's parameter table,
            // which the two MeterType scripts fill before each insert.
            Sqlite(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(DatabaseTests).Assembly.Location), "ce603.sql")) + "\n.parameter init\n" +
                MeterType("СЕ101", "1600", "1", "230", "5", "0", "0") + MeterType("СЕ301", "5000", "0.5", "57.7", "1", "4", "7"));
        }

        /// <summary>One MeterType row; its values go to the sqlite3 shell as bound parameters.</summary>
        private static string MeterType(params string[] values)
        {
            // values[i] pairs with names[i] in the insert's column order, so exactly seven values
            // are needed; fewer throw IndexOutOfRangeException.
            string[] names = { "@type", "@reduct", "@klass", "@napr", "@tok", "@shema", "@power" };
            string script = "";
            for (int i = 0; i < names.Length; i++) script += ".parameter set " + names[i] + " " + values[i] + "\n";
            return script + "INSERT INTO MeterType (PType, PReduct, PKlass, PNomNapr, PNomTok, PShema, PPower) VALUES (@type, @reduct, @klass, @napr, @tok, @shema, @power);\n";
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = savedDirectory;
            // The recursive delete also removes the database the test wrote.
            Directory.Delete(folder, true);
        }

        /// <summary>Runs a script on ce603.mdb with the sqlite3 shell and returns what it prints.</summary>
        private static string Sqlite(string script)
        {
            // sqlite3 must be on the PATH. It opens ce603.mdb in the working directory, that is,
            // the test folder.
            ProcessStartInfo psi = new ProcessStartInfo("sqlite3", "ce603.mdb")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(script);
                // Closing stdin ends the shell's input, so it exits after the script; without
                // this, ReadToEnd would never return.
                p.StandardInput.Close();
                // Output is read before WaitForExit, so a full pipe cannot block the shell while
                // the test waits for it.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                // Trim drops the final newline, so a one-row answer compares directly with a
                // literal.
                return output.Trim();
            }
        }

        private static FormAdditionalModes Open(PluginHarness h)
        {
            h.Panel.OpenAdditionalModes();
            return h.Panel.formAdditionalModes;
        }

        private static void Click(FormAdditionalModes form, string menuItem)
        {
            ((ToolStripMenuItem)typeof(FormAdditionalModes).GetField(menuItem, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
        }

        /// <summary>An input of the first group as a run leaves it: type, number, progress, time and errors.</summary>
        private static void FillInput(FormAdditionalModes form, int input, string meterType, string number, params double[] mistakes)
        {
            // Writes into the grid cells directly rather than through the user's editing.
            DataGridViewCellCollection cells = form.dataGridView_Mistake.Rows[input].Cells;
            cells["Column_MeterType"].Value = meterType;
            cells["Column_MeterNum"].Value = number;
            cells["Column_Delim"].Value = "1";
            DeviceParams dp = new DeviceParams();
            // Marks the input as having a finished run, as a completed run would.
            form.ViewEndTime(input, 1, 0.0, ref dp);
            // Each error goes in both as two-decimal text and as its number.
            foreach (double mistake in mistakes)
                form.ViewMistake(input, mistake.ToString("F2"), mistake);
        }

        [Fact]
        public void RefreshListsMeterTypesAndChosenTypeFillsItsRow()
        {
            using (PluginHarness h = new PluginHarness())
            {
                FormAdditionalModes form = Open(h);
                Click(form, "RefreshToolStripMenuItem");

                DataGridViewCellCollection cells = form.dataGridView_Mistake.Rows[1].Cells;
                // The combo list starts with an empty entry, followed by the types in the order
                // they were inserted.
                Assert.Equal(new[] { "", "СЕ101", "СЕ301" }, (List<string>)((DataGridViewComboBoxCell)cells["Column_MeterType"]).DataSource);
                cells["Column_MeterType"].Value = "СЕ301";

                // The expected texts use the current culture's ToString, so 0.5 may read "0,5" and
                // 5000.0 reads "5000".
                Assert.Equal((5000.0).ToString(), cells["Column_Reduct"].Value);
                Assert.Equal((0.5).ToString(), cells["Column_MeterClass"].Value);
                Assert.Equal((57.7).ToString(), cells["Column_Unom"].Value);
                Assert.Equal((1.0).ToString(), cells["Column_Inom"].Value);
                // The row inserted with shema 4 and power 7 is expected to show these circuit and
                // energy texts.
                Assert.Equal("3ф4п", cells["Column_Circuit"].Value);
                Assert.Equal("Полная", cells["Column_Energy"].Value);
            }
        }

        [Fact]
        public void ToArchiveWritesEachFilledInputWithProtocolMeanAndSko()
        {
            using (PluginHarness h = new PluginHarness())
            {
                FormAdditionalModes form = Open(h);
                Click(form, "RefreshToolStripMenuItem");
                form.checkBox_ProtocolMistake.Checked = true;
                // Input 0 has errors 0.1 and 0.3: the mean is 0.2 and the SKO is
                // sqrt((0.1²+0.1²)/(2−1)) ≈ 0.141, stored as 0.14. Input 1 has 0.3 and 0.7: the
                // mean is 0.5 and the SKO is ≈ 0.283, stored as 0.28. The stored values match the
                // n−1 divisor, not n.
                FillInput(form, 0, "СЕ101", "1001", 0.1, 0.3);
                FillInput(form, 1, "СЕ301", "1002", 0.3, 0.7);
                // one averaged measurement of the device stand-in: 220 V, 5 A at 30°
                h.Panel.toolStripMenuItem_Start.PerformClick();
                // One tick lets the form take the started measurement.
                h.Tick();

                // A null result means no modal window opened, so the archive ran without
                // complaint.
                Assert.Null(ModalForms.CloseNextModal(() => Click(form, "ToArchiveToolStripMenuItem")));

                // Input 3 and 4 have no error and are not archived. Active and full energy both store P/S.
                Assert.Equal("1|1001|0.2|0.14|2|0.866\n2|1002|0.5|0.28|2|0.866",
                    Sqlite("SELECT PSecIndex, PNumber, PMistake, PSKO, PMeasNum, PKoef FROM TResultParam ORDER BY rowid;"));
            }
        }

        [Fact]
        public void ToArchiveRefusesRowWithEmptyCell()
        {
            using (PluginHarness h = new PluginHarness())
            {
                FormAdditionalModes form = Open(h);
                Click(form, "RefreshToolStripMenuItem");
                // The meter number is left empty, which makes the row incomplete.
                FillInput(form, 0, "СЕ101", "", 0.1);

                // The refusal opens a modal whose returned value is the "Внимание!" warning.
                Assert.Equal("Внимание!", ModalForms.CloseNextModal(() => Click(form, "ToArchiveToolStripMenuItem")));

                // Zero rows shows that nothing at all was written, not even for the other inputs.
                Assert.Equal("0", Sqlite("SELECT COUNT(*) FROM TResultParam;"));
            }
        }
    }
}
