/*
 * Sets coefficient 5 on Device, opens the service mode and clicks Read. The test waits until row 5
 * of the coefficient grid shows 0.75 and checks that CR[05] went out.
 */
using System.Reflection;
using System.Windows.Forms;
using CE603.Plugin;
using Xunit;

namespace CE603.Tests
{
    [Collection("UI")]
    public class ServiceModeTests
    {
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void CoefficientReadFromDeviceIsShown()
        {
            using (PluginHarness h = new PluginHarness())
            {
                h.Device.Coefficients[5] = 0.75;
                h.Panel.OpenServiceMode();
                FormServiceMode form = h.Panel.formServiceMode;
                DataGridView grid = (DataGridView)Field(form, "dataGridView_CalibCoef");

                ((Button)Field(form, "button_ReadCoef")).PerformClick();

                // Equals compares boxed values, so it matches only when the cell holds the double
                // 0.75 exactly.
                Assert.True(h.PumpUntil(() => Equals(grid.Rows[5].Cells["Column_Value"].Value, 0.75)));
                Assert.Contains("CR[05]", h.Sent);
            }
        }
    }
}
