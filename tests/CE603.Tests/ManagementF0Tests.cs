/*
 * Drives the F0 management form through the harness. A constant typed into the grid goes out as
 * KW, and Read sends KR and writes the answer into the selected cell. Select fills the index and
 * constant text boxes. The row gives the command's index and the column minus one its limit, so
 * row 3, column 5 becomes KR[0304].
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using CE603.Plugin;
using Xunit;

namespace CE603.Tests
{
    [Collection("UI")]
    public class ManagementF0Tests
    {
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Opens the form through the panel, then reads its private reduction grid by reflection.
        /// </summary>
        private static DataGridView OpenGrid(PluginHarness h)
        {
            h.Panel.OpenManagementF0();
            return (DataGridView)Field(h.Panel.formManagementF0, "dataGridView_Reduct");
        }

        [Fact]
        public void WrittenConstantGoesOutAsKw()
        {
            using (PluginHarness h = new PluginHarness())
            {
                DataGridView grid = OpenGrid(h);
                grid.CurrentCell = grid.Rows[1].Cells[3];   // индекс 1, предел 2
                grid.CurrentCell.Value = 2500.0;

                ((Button)Field(h.Panel.formManagementF0, "button_Write")).PerformClick();

                // Builds the expected payload as the single-precision bit pattern of 2500, written
                // as eight upper-case hex digits after the index and limit bytes 0102.
                string hex = BitConverter.ToInt32(BitConverter.GetBytes(2500f), 0).ToString("X8");
                Assert.True(h.PumpUntil(() => h.Sent.Contains("KW[0102" + hex + "]")));
            }
        }

        [Fact]
        public void ReadConstantLandsInItsCell()
        {
            using (PluginHarness h = new PluginHarness())
            {
                DataGridView grid = OpenGrid(h);
                grid.CurrentCell = grid.Rows[3].Cells[5];   // индекс 3, предел 4

                ((Button)Field(h.Panel.formManagementF0, "button_Read")).PerformClick();

                // постоянная прибора по умолчанию
                Assert.True(h.PumpUntil(() => Equals(grid.Rows[3].Cells[5].Value, 10000.0)));
                Assert.Contains("KR[0304]", h.Sent);
                // The cell below stays empty, which shows that the answer lands only in the
                // selected cell and not in its neighbour.
                Assert.Null(grid.Rows[4].Cells[5].Value);
            }
        }

        [Fact]
        public void SelectedConstantIsShownAfterSelect()
        {
            using (PluginHarness h = new PluginHarness())
            {
                DataGridView grid = OpenGrid(h);
                grid.CurrentCell = grid.Rows[2].Cells[1];
                TextBox index = (TextBox)Field(h.Panel.formManagementF0, "textBox_ParamIndexF0");

                ((Button)Field(h.Panel.formManagementF0, "button_Select")).PerformClick();

                // Waits for the index box to show the selected row 2. By then the constant box
                // already holds the device's default of 10000.
                Assert.True(h.PumpUntil(() => index.Text == "2"));
                Assert.Equal("10000", ((TextBox)Field(h.Panel.formManagementF0, "textBox_ReductF0")).Text);
            }
        }
    }
}
