/*
 * Drives the plug-in's calibration form through a PluginHarness, reaching its private text boxes,
 * buttons and grid by reflection. Each test opens the form on the harness panel, sets inputs,
 * clicks a button and checks either the form's fields or the commands the harness recorded as
 * sent. The read and write tests pump the harness until the background exchange finishes, for at
 * most 20000 ms. The angle test also covers the refusal path, where a modal message is closed and
 * its text captured.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CE60x.Defines;
using CE603.Plugin;
using Xunit;

namespace CE603.Tests
{
    [Collection("UI")]
    public class CalibrateTests
    {
        /// <summary>
        /// Looks the field up on owner's runtime type only, so a private field declared on a base
        /// class is not found. A wrong name gives a null FieldInfo and so a NullReferenceException;
        /// a wrong T gives an InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Rounds the value to single precision and prints its bit pattern as eight hex digits, the
        /// form the write commands carry. For example, 0.75 has the float bits 0x3F400000 and gives
        /// "3F400000".
        /// </summary>
        private static string Hex(double value)
        {
            return BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0).ToString("X8");
        }

        [Fact]
        public void AngleOfMeasuredChannelComesFromTwoErrors()
        {
            using (PluginHarness h = new PluginHarness())
            {
                // Single-phase mode with channel U2 selects textBox_Angle1_UI2 as the box the
                // computed angle goes to.
                h.Driver.SetMeasureParam(ConnectionType.conType_1p2w, DeviceMeasureChannel.channel_U2, 1, 0);
                h.Panel.OpenCalibrate();
                FormCalibrate form = h.Panel.formCalibrate;
                Field<TextBox>(form, "textBox_Mistake_05L").Text = "10";
                Field<TextBox>(form, "textBox_Mistake_10").Text = "0";

                Field<Button>(form, "button_Calc_Angle").PerformClick();

                // Omega = 0.5 - (10 - 0) / 200
                string angle = (Math.Acos(0.45) * 180 / Math.PI - 60).ToString();
                // acos(0.45) is about 63.256°, so the expected angle is about 3.256. It is
                // compared as the double's default text, so the form must format the value the
                // same way.
                Assert.Equal(angle, Field<TextBox>(form, "textBox_Angle1_UI2").Text);
                // Only the measured channel's box changes; UI1 stays empty.
                Assert.Equal("", Field<TextBox>(form, "textBox_Angle1_UI1").Text);

                // в трехфазном подключении расчет отказан, поля угла не меняются
                h.Driver.SetMeasureParam(ConnectionType.conType_3p4w, DeviceMeasureChannel.channel_U2, 1, 0);
                // A new error is entered, so an unchanged angle box proves that the refused click
                // computed nothing.
                Field<TextBox>(form, "textBox_Mistake_05L").Text = "20";
                string message;
                // The click opens a modal message; CloseNextModal closes it and hands its text
                // back through message.
                ModalForms.CloseNextModal(() => Field<Button>(form, "button_Calc_Angle").PerformClick(), out message);

                Assert.Equal("Должен быть включен однофазный режим измерения", message);
                Assert.Equal(angle, Field<TextBox>(form, "textBox_Angle1_UI2").Text);
                Assert.Equal("", Field<TextBox>(form, "textBox_Angle1_UI1").Text);
            }
        }

        [Fact]
        public void ReadAllFillsRowsAndProgress()
        {
            using (PluginHarness h = new PluginHarness())
            {
                // A non-default value is planted on the device at index 7, so the read must bring
                // that exact number into row 7.
                h.Device.Coefficients[7] = -0.125;
                h.Panel.OpenCalibrate();
                FormCalibrate form = h.Panel.formCalibrate;
                ToolStripProgressBar progress = Field<ToolStripProgressBar>(form, "toolStripProgressBar");

                Field<Button>(form, "button_All_Read").PerformClick();

                // The progress bar reaches 65 once all rows 0 to 64 are read. PumpUntil runs the
                // message loop until the condition holds; a false result after 20000 ms fails the
                // test.
                Assert.True(h.PumpUntil(() => progress.Value == 65, 20000));
                DataGridView grid = Field<DataGridView>(form, "dataGridView_AllCoef");
                // The cells are compared as boxed doubles, so the grid must hold numbers, not
                // text.
                Assert.Equal(-0.125, grid.Rows[7].Cells["Column_Value"].Value);
                Assert.Equal(1.0, grid.Rows[64].Cells["Column_Value"].Value);
            }
        }

        [Fact]
        public void WriteAllSendsEachRowsValue()
        {
            using (PluginHarness h = new PluginHarness())
            {
                h.Panel.OpenCalibrate();
                FormCalibrate form = h.Panel.formCalibrate;
                DataGridView grid = Field<DataGridView>(form, "dataGridView_AllCoef");
                // Row i gets i*0.5+0.25; row 3, for example, gets 1.75. All of these are exact in
                // float, so Hex matches the sent text.
                for (int i = 0; i < 65; i++) grid.Rows[i].Cells["Column_Value"].Value = i * 0.5 + 0.25;

                Field<Button>(form, "button_All_Write").PerformClick();

                Assert.True(h.PumpUntil(() => h.Sent.Count(s => s.StartsWith("CW[")) == 65, 20000));
                // Each write is CW[, the row index as two hex digits, then the value's float bits.
                // Row 1, for example, is "CW[013F400000]".
                for (int i = 0; i < 65; i++) Assert.Contains("CW[" + i.ToString("X2") + Hex(i * 0.5 + 0.25) + "]", h.Sent);
            }
        }

        [Fact]
        public void CoefficientsSavedToIniOpenAsSameValues()
        {
            // A GUID in the name keeps leftovers and concurrent runs from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), "ce603coeff-" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                using (PluginHarness h = new PluginHarness())
                {
                    h.Panel.OpenCalibrate();
                    FormCalibrate form = h.Panel.formCalibrate;
                    DataGridView grid = Field<DataGridView>(form, "dataGridView_AllCoef");
                    // The values run from -40 at row 0 to 56 at row 64, all multiples of 0.5.
                    for (int i = 0; i < 65; i++) grid.Rows[i].Cells["Column_Value"].Value = i * 1.5 - 40;

                    ModalForms.ChooseFile(() => Field<Button>(form, "button_Save").PerformClick(), path);
                    // Overwriting every row first means the assertion can pass only if Open
                    // restored the saved values.
                    for (int i = 0; i < 65; i++) grid.Rows[i].Cells["Column_Value"].Value = 7.0;
                    ModalForms.ChooseFile(() => Field<Button>(form, "button_Open").PerformClick(), path);

                    for (int i = 0; i < 65; i++) Assert.Equal(i * 1.5 - 40, grid.Rows[i].Cells["Column_Value"].Value);
                }
            }
            finally
            {
                // Runs even when an assertion fails; File.Delete does not throw for a missing
                // file.
                File.Delete(path);
            }
        }
    }
}
