// Stand-in for the host program: its main form with a DockPanel, the plug-in loaded through
// IDevicePlugin, and the instrument stand-in in place of the port. Only the host's part of the
// exchange: commands to the device, answers back to the plug-in, measurements read and shown.
using System;
using System.Drawing;
using System.Windows.Forms;

using CE60x.Defines;
using Oblatia.CE60x;
using WeifenLuo.WinFormsUI.Docking;

namespace HostStandIn
{
    public class FormHost : Form
    {
        private DockPanel dockPanel;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel_Interface;
        private ToolStripStatusLabel statusLabel_Measure;
        private ToolStripStatusLabel statusLabel_Error;
        private Timer timerDevice;

        private IDevicePlugin plugin;
        private DeviceStandIn.Instrument device = new DeviceStandIn.Instrument();

        public FormHost()
        {
            InitializeComponent();

            this.plugin = new CE603.Plugin.CE603();
            this.Text = "Хост - " + this.plugin.DeviceName;

            this.plugin.ExistCommand += new ExistCommandEvent(this.plugin_ExistCommand);
            this.plugin.NewMeasure += new NewMeasureEvent(this.plugin_NewMeasure);
            this.plugin.ExchangeError += new ExchangeErrorEvent(this.plugin_ExchangeError);
            this.plugin.ChangeInterface += new ChangeInterfaceEvent(this.plugin_ChangeInterface);
            this.device.Output += this.device_Output;

            this.plugin.Initialize(this.dockPanel);
            this.plugin.SetDeviceConnectStatus(true);
            this.timerDevice.Start();
        }

        private void InitializeComponent()
        {
            this.dockPanel = new DockPanel();
            this.statusStrip = new StatusStrip();
            this.statusLabel_Interface = new ToolStripStatusLabel();
            this.statusLabel_Measure = new ToolStripStatusLabel();
            this.statusLabel_Error = new ToolStripStatusLabel();
            this.timerDevice = new Timer();
            //
            // dockPanel
            //
            this.dockPanel.Dock = DockStyle.Fill;
            this.dockPanel.DockLeftPortion = 280;
            this.dockPanel.Theme = new StandInTheme();
            //
            // statusStrip
            //
            this.statusLabel_Interface.Text = "Подключение: -";
            this.statusLabel_Measure.Text = "Замеров нет";
            this.statusLabel_Measure.Spring = true;
            this.statusLabel_Measure.TextAlign = ContentAlignment.MiddleLeft;
            this.statusLabel_Error.ForeColor = Color.Red;
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
                this.statusLabel_Interface,
                this.statusLabel_Measure,
                this.statusLabel_Error});
            //
            // timerDevice: одна секунда прибора
            //
            this.timerDevice.Interval = 1000;
            this.timerDevice.Tick += new EventHandler(this.timerDevice_Tick);
            //
            // FormHost
            //
            this.ClientSize = new Size(1000, 700);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.statusStrip);
            this.FormClosing += new FormClosingEventHandler(this.FormHost_FormClosing);
        }

        private void plugin_ExistCommand(byte[] TxBytes)
        {
            string text = "";
            for (int i = 0; i < TxBytes.Length; i++)
                text += ((char)TxBytes[i]).ToString();
            this.plugin.ViewTxString(text);
            // The command reaches the instrument whole and at once, so unlike a serial port it is
            // never split, delayed or lost, and the answer can come back before this call returns.
            this.device.Receive(TxBytes);
        }

        // Прибор отвечает из своего потока или прямо из Receive; в плагин - только из потока формы.
        private void device_Output(byte[] RxBytes)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
                return;
            this.BeginInvoke(new Action<byte[]>(this.plugin.InitRxBytes), RxBytes);
        }

        private void timerDevice_Tick(object sender, EventArgs e)
        {
            this.device.Tick();
        }

        private void plugin_NewMeasure(byte count)
        {
            DeviceMeasureResult dmr = new DeviceMeasureResult();
            int read = 0;
            while (this.plugin.GetNewMeasure(ref dmr))
                read++;
            if (read == 0)
                return;

            double[] param = dmr.daDeviceMeasureMainParam;
            this.statusLabel_Measure.Text = String.Format("Замеров: {0}   U1 = {1:F3} В   I1 = {2:F4} А   P1 = {3:F3} Вт   F = {4:F3} Гц",
                read,
                param[(int)DeviceMeasureParam.meas_U1],
                param[(int)DeviceMeasureParam.meas_I1],
                param[(int)DeviceMeasureParam.meas_P1],
                param[(int)DeviceMeasureParam.meas_Frq]);
        }

        private void plugin_ExchangeError()
        {
            this.statusLabel_Error.Text = "Ошибка обмена " + DateTime.Now.ToLongTimeString();
        }

        private void plugin_ChangeInterface(InterfaceUpdateParameter iup)
        {
            InterfaceSettings settings = this.plugin.GetInterfaceSettings();
            this.statusLabel_Interface.Text = String.Format("Подключение: {0}, фаза {1}", settings.eConType, settings.nActivePhase);
        }

        private void FormHost_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.timerDevice.Stop();
            this.plugin.Closing();
            this.plugin.Dispose();
        }
    }
}
