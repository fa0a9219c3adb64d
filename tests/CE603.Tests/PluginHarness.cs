/*
 * Plays the host for one test. It shows a form with a themed DockPanel, initializes the plug-in
 * into it and marks it connected. Every command the plug-in emits is logged in Sent and, while
 * Answer is true, passed to Device. Device replies are queued and reach InitRxBytes only inside
 * Pump, on the test thread, between DoEvents calls. PumpUntil and Tick build on Pump. Construction
 * returns only once the version answer has enabled the panel, and Dispose tears everything down so
 * the next test in the process starts over.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CE603.HAL;
using CE603.Plugin;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace CE603.Tests
{
    /// <summary>
    /// xUnit runs all tests of one collection in sequence, so the UI tests never pump Application's
    /// message loop at the same time.
    /// </summary>
    [CollectionDefinition("UI")]
    public class UiCollection { }

    /// <summary>
    /// The host's part as the tests play it: a form with a DockPanel, the plug-in initialized into it and
    /// connected, and the device stand-in answering every command the plug-in sends.
    /// </summary>
    public sealed class PluginHarness : IDisposable
    {
        /// <summary>
        /// The settings file is looked for beside the plug-in assembly. The constructor deletes it
        /// unless keepConfig is set, so a test sees no earlier test's saved settings.
        /// </summary>
        public static readonly string ConfigPath = Path.Combine(Path.GetDirectoryName(typeof(FormControlPanel).Assembly.Location), "CE603Plugin.xml");

        public CE603.Plugin.CE603 Plugin;
        public FormControlPanel Panel;
        public DeviceDriver Driver;
        public DeviceStandIn.Instrument Device = new DeviceStandIn.Instrument();
        public List<string> Sent = new List<string>();
        /// <summary>
        /// Setting this to false stops commands from reaching Device, so nothing gets answered. The
        /// exchange-error test relies on this.
        /// </summary>
        public bool Answer = true;

        private readonly Form hostForm = new Form();
        private readonly ConcurrentQueue<byte[]> answers = new ConcurrentQueue<byte[]>();

        public PluginHarness(bool keepConfig = false)
        {
            if (!keepConfig) File.Delete(ConfigPath);
            Plugin = new CE603.Plugin.CE603();
            DockPanel dockPanel = new DockPanel { Dock = DockStyle.Fill, Theme = new HostStandIn.StandInTheme() };
            hostForm.Controls.Add(dockPanel);
            hostForm.Show();

            Panel = (FormControlPanel)typeof(CE603.Plugin.CE603).GetField("formControlPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Plugin);
            Driver = Plugin.DeviceDriver;
            // Replies are only queued here; Pump later hands each one to InitRxBytes.
            Device.Output += answers.Enqueue;
            Plugin.ExistCommand += bytes =>
            {
                string text = Encoding.ASCII.GetString(bytes);
                Sent.Add(text);
                // Each sent command is echoed to the plug-in's transmit view, which fills the
                // exchange monitor's send lines.
                Plugin.ViewTxString(text);
                if (Answer) Device.Receive(bytes);
            };
            Plugin.Initialize(dockPanel);
            Plugin.SetDeviceConnectStatus(true);
            Assert.True(PumpUntil(() => Panel.toolStripSplitButton_Exchange.Enabled), "the version answer did not enable the panel");
        }

        public void Pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                byte[] b;
                while (answers.TryDequeue(out b)) Plugin.InitRxBytes(b);
                Thread.Sleep(5);
            } while (sw.ElapsedMilliseconds < ms);
        }

        public bool PumpUntil(Func<bool> done, int timeoutMs = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                // On timeout it returns false instead of throwing, so the caller decides whether
                // to assert.
                if (sw.ElapsedMilliseconds > timeoutMs) return false;
                Pump(10);
            }
            return true;
        }

        /// <summary>n device seconds; the plug-in's commands queued meanwhile go out and are answered.</summary>
        public void Tick(int n = 1)
        {
            for (int i = 0; i < n; i++)
            {
                // Before each device second, this waits until the driver has no queued command and
                // is not awaiting an answer. It gives up silently after three seconds.
                PumpUntil(() => !Driver.IsCommandExist() && !Driver.gstExchangeParams.IsWaitAnswer, 3000);
                Device.Tick();
                Pump(20);
            }
            // A final wait lets the commands triggered by the last second go out and be answered
            // before the test asserts.
            PumpUntil(() => !Driver.IsCommandExist() && !Driver.gstExchangeParams.IsWaitAnswer, 3000);
        }

        public void Dispose()
        {
            Plugin.Closing();
            Plugin.Dispose();
            // the host program ends after Dispose; here the next test goes on in the same process
            ((System.Windows.Forms.Timer)typeof(CE603.Plugin.CE603).GetField("timerCheckDeviceStatus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Plugin)).Enabled = false;
            hostForm.Close();
            hostForm.Dispose();
            Application.DoEvents();
        }
    }
}
