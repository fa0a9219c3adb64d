using System;
using System.Globalization;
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
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static string Hex(double value)
        {
            return BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0).ToString("X8");
        }

        [Fact]
        public void AngleOfMeasuredChannelComesFromTwoErrors()
        {
            using (PluginHarness h = new PluginHarness())
            {
                h.Driver.SetMeasureParam(ConnectionType.conType_1p2w, DeviceMeasureChannel.channel_U2, 1, 0);
                h.Panel.OpenCalibrate();
                FormCalibrate form = h.Panel.formCalibrate;
                Field<TextBox>(form, "textBox_Mistake_05L").Text = "10";
                Field<TextBox>(form, "textBox_Mistake_10").Text = "0";

                Field<Button>(form, "button_Calc_Angle").PerformClick();

                // Omega = 0.5 - (10 - 0) / 200
                Assert.Equal((Math.Acos(0.45) * 180 / Math.PI - 60).ToString(), Field<TextBox>(form, "textBox_Angle1_UI2").Text);
                Assert.Equal("", Field<TextBox>(form, "textBox_Angle1_UI1").Text);
            }
        }

        [Fact]
        public void ReadAllFillsRowsAndProgress()
        {
            using (PluginHarness h = new PluginHarness())
            {
                h.Device.Coefficients[7] = -0.125;
                h.Panel.OpenCalibrate();
                FormCalibrate form = h.Panel.formCalibrate;
                ToolStripProgressBar progress = Field<ToolStripProgressBar>(form, "toolStripProgressBar");

                Field<Button>(form, "button_All_Read").PerformClick();

                Assert.True(h.PumpUntil(() => progress.Value == 65, 20000));
                DataGridView grid = Field<DataGridView>(form, "dataGridView_AllCoef");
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
                for (int i = 0; i < 65; i++) grid.Rows[i].Cells["Column_Value"].Value = i * 0.5 + 0.25;

                Field<Button>(form, "button_All_Write").PerformClick();

                Assert.True(h.PumpUntil(() => h.Sent.Count(s => s.StartsWith("CW[")) == 65, 20000));
                for (int i = 0; i < 65; i++) Assert.Contains("CW[" + i.ToString("X2") + Hex(i * 0.5 + 0.25) + "]", h.Sent);
            }
        }

        /// <summary>
        /// Save and Open go through file dialogs, which block a test; IniFile is used here exactly as
        /// button_Save_Click and button_Open_Click use it (section "Coeff", keys 1..65, float bits in hex).
        /// </summary>
        [Fact]
        public void CoefficientsSavedToIniOpenAsSameValues()
        {
            string path = Path.GetTempFileName();
            try
            {
                // второе сохранение в тот же файл заменяет значения первого
                for (int pass = 0; pass < 2; pass++)
                {
                    IniFile save = new IniFile(path);
                    for (int i = 1; i <= 65; i++) save.IniWriteValue("Coeff", i.ToString(), Hex(pass * (i * 1.5 - 40)));
                }

                IniFile open = new IniFile(path);
                for (int i = 1; i <= 65; i++)
                {
                    uint dw = uint.Parse(open.IniReadValue("Coeff", i.ToString()), NumberStyles.AllowHexSpecifier);
                    Assert.Equal((float)(i * 1.5 - 40), BitConverter.ToSingle(BitConverter.GetBytes(dw), 0));
                }
                Assert.Equal(66, File.ReadAllLines(path).Length);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
