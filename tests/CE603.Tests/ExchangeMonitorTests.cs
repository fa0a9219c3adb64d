/*
 * Checks the driver's exchange monitor window. After harness start-up it lists every sent and
 * received command with its direction, command text and bytes in hex. Its Clear button empties the
 * list, and closing the form only hides it, so ShowExchangeMonitor brings back the same instance.
 */
using System.Reflection;
using System.Windows.Forms;
using CE603.HAL;
using Xunit;

namespace CE603.Tests
{
    [Collection("UI")]
    public class ExchangeMonitorTests
    {
        [Fact]
        public void SentAndReceivedLinesAreListedByDirectionAndCleared()
        {
            using (PluginHarness h = new PluginHarness())
            {
                h.Driver.ShowExchangeMonitor();
                // The form sits in a private field of the driver, so reflection returns the very
                // instance that ShowExchangeMonitor displayed.
                Form monitor = (Form)typeof(DeviceDriver).GetField("formExchangeMonitor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(h.Driver);
                ListView list = (ListView)monitor.Controls.Find("listView_Exchange", true)[0];

                // the version request, the descriptor (head and six current ranges), the version answer and the command answer
                Assert.Equal("Передача", list.Items[0].Text);
                Assert.Equal("VERS[02]", list.Items[0].SubItems[1].Text);
                // The third column holds the command's bytes as space-separated hex pairs, one per
                // character of VERS[02].
                Assert.Equal("56 45 52 53 5B 30 32 5D", list.Items[0].SubItems[2].Text);
                Assert.Equal("Приём", list.Items[1].Text);
                Assert.Equal("DSLH[06060000]", list.Items[1].SubItems[1].Text);
                // Items 1 to 7 are the descriptor head and its six ranges, which puts the version
                // answer at item 8 and the command answer at item 9.
                Assert.StartsWith("VERS[", list.Items[8].SubItems[1].Text);
                Assert.Equal("EVNT[0]", list.Items[9].SubItems[1].Text);

                ((ToolStrip)monitor.Controls.Find("toolStrip", true)[0]).Items["toolStripButton_Clear"].PerformClick();
                Assert.Equal(0, list.Items.Count);

                // closing only hides it, so the driver can show it again
                monitor.Close();
                Assert.False(monitor.IsDisposed);
                h.Driver.ShowExchangeMonitor();
                Assert.True(monitor.Visible);
                monitor.Hide();
            }
        }
    }
}
