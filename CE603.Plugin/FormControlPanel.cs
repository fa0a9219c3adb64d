/*
 * Holds the plugin's dockable control panel. It loads measurement settings from an XML file beside
 * the assembly, shows them in its controls and passes each user change straight to a single
 * DeviceDriver, which the service, calibration and F0 forms also receive. Child forms are built
 * when first opened. The additional-modes and calibration forms call back into SetAdditionalMode
 * and SetCalibrateAngle, which turn their grid and field values into driver calls. pluginConfig is
 * the shared state: handlers edit it in place, the additional-modes grids are copied into it on
 * close or save, and SaveConfig writes it out.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

using CE60x.Defines;
using CE603.HAL;
using CE603_Plugin.Defines;
using WeifenLuo.WinFormsUI.Docking;

namespace CE603.Plugin
{
    /// <summary>
    /// Панель управления плагина: обмен с прибором, параметры измерения, пределы и дочерние формы.
    /// </summary>
    public partial class FormControlPanel : DockContent
    {
        /// <summary>
        /// One instance shared with every child form through their constructors, so exchange state,
        /// work mode and parameter tables set here are the ones those forms see.
        /// </summary>
        public DeviceDriver deviceDriver = new DeviceDriver();
        /// <summary>
        /// Replaced as a whole by LoadConfig; after that, handlers change its fields in place and
        /// SaveConfig serializes it.
        /// </summary>
        public PluginConfig pluginConfig;

        /// <summary>
        /// Created once in the constructor and never set to null; the other three fields are null
        /// while their form is closed and are rebuilt on the next open.
        /// </summary>
        public FormServiceMode formServiceMode;
        public FormAdditionalModes formAdditionalModes;
        public FormCalibrate formCalibrate;
        public FormManagementF0 formManagementF0;

        /// <summary>
        /// Признак смены типа подключения: сбрасывается в таймере плагина, который сообщает хосту
        /// </summary>
        public bool IsInterfaceChanged;

        /// <summary>
        /// Stays null until SetDockContainer is called; every Show(dockPanel) below uses it.
        /// </summary>
        private DockPanel dockPanel;
        /// <summary>
        /// False while ViewConfig fills the controls (and before the first call), so change
        /// handlers return early instead of writing half-loaded values back or sending them to the
        /// driver.
        /// </summary>
        private bool isConfigViewed;
        /// <summary>
        /// Resolved from the folder of the executing assembly, so settings stay with the plugin
        /// rather than the working directory.
        /// </summary>
        private string configPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "CE603Plugin.xml");

        public FormControlPanel()
        {
            InitializeComponent();

            // Must run before the service form is set up, because the next lines read
            // pluginConfig.mainSettings.
            LoadConfig();
            formServiceMode = new FormServiceMode(deviceDriver);
            formServiceMode.HideOnClose = true;
            formServiceMode.countAddDigitAfterPoint = pluginConfig.mainSettings.nCountAddDigitAfterPoint;
            // значение сервисного режима и настроек - одно: введённое пользователем сохраняется в конфигурации
            formServiceMode.numericUpDown_CountAddDigit.ValueChanged += delegate { pluginConfig.mainSettings.nCountAddDigitAfterPoint = formServiceMode.countAddDigitAfterPoint; };

            // The controls show the saved values but stay disabled until SetControls(true) is
            // called.
            ViewConfig();
            SetControls(false);
            // панель включается хостом при подключении порта
            Enabled = false;
        }

        #region Настройки

        private void LoadConfig()
        {
            // Defaults used when the file is missing or cannot be read: connection index 3 (mapped
            // to conType_3p4w in ApplyDeviceParams) and a measuring time of 1.
            pluginConfig = new PluginConfig();
            pluginConfig.conTypeIndex = 3;
            pluginConfig.timeMeasureValue = 1;
            if (!File.Exists(configPath)) return;
            try
            {
                using (FileStream fs = new FileStream(configPath, FileMode.Open))
                {
                    // XmlSerializer builds a new PluginConfig with its default constructor, so
                    // after a successful load the 3 and 1 set above are gone, and elements missing
                    // from the file take the class's own defaults. If Deserialize throws, nothing
                    // is assigned and the defaults object remains.
                    pluginConfig = (PluginConfig)new XmlSerializer(typeof(PluginConfig)).Deserialize(fs);
                }
            }
            catch (Exception)
            {
                // повреждённый файл - остаются значения по умолчанию
            }
        }

        public void SaveConfig()
        {
            // An open additional-modes form has not yet copied its grids into the config; a closed
            // one already did so in its FormClosing handler.
            if (formAdditionalModes != null) StoreAdditionalModes();
            // Exceptions from writing are not caught here and reach the caller.
            using (FileStream fs = new FileStream(configPath, FileMode.Create))
            {
                new XmlSerializer(typeof(PluginConfig)).Serialize(fs, pluginConfig);
            }
        }

        // вывод настроек в элементы панели
        private void ViewConfig()
        {
            isConfigViewed = false;
            // The upper bound is clamped only, so an index saved against a longer list still
            // selects a valid item; for example, 7 with five items becomes 4.
            comboBox_ConType.SelectedIndex = Math.Min((int)pluginConfig.conTypeIndex, comboBox_ConType.Items.Count - 1);
            comboBox_MeasChannel.SelectedIndex = Math.Min((int)pluginConfig.mesChannelIndex, comboBox_MeasChannel.Items.Count - 1);
            // NumericUpDown throws if Value is set outside Minimum..Maximum, so the stored time is
            // clamped on both sides first.
            numericUpDown_Time.Value = Math.Max(numericUpDown_Time.Minimum, Math.Min(numericUpDown_Time.Maximum, pluginConfig.timeMeasureValue));
            checkBox_AutoLimit.Checked = pluginConfig.autoLimSelect;
            checkBox_LimitAll.Checked = pluginConfig.setLimHandAll;
            // Set only after every control holds its value, so the assignments above cause no
            // writes to the config or driver.
            isConfigViewed = true;
        }

        /// <summary>
        /// Передача параметров измерения из настроек в драйвер
        /// </summary>
        public void ApplyDeviceParams()
        {
            // Averaging mode and extra digits go to the driver and service form each time, so
            // edits made in the settings take effect on the next apply.
            deviceDriver.gstDeviceParams.averagingMode = pluginConfig.mainSettings.eAveragingMode;
            formServiceMode.countAddDigitAfterPoint = pluginConfig.mainSettings.nCountAddDigitAfterPoint;
            // столбец таблицы энергий - в порядке списка подключений (фазы 1-3, полная мощность, оптический интерфейс)
            deviceDriver.gstDeviceParams.activePhaseIndex = pluginConfig.conTypeIndex;

            // Any index other than 3 or 4 (including 0–2, the single phases) falls back to
            // single-phase two-wire; 3 gives 3p4w and 4 gives 3p3w.
            ConnectionType conType = ConnectionType.conType_1p2w;
            if (pluginConfig.conTypeIndex == 3) conType = ConnectionType.conType_3p4w;
            else if (pluginConfig.conTypeIndex == 4) conType = ConnectionType.conType_3p3w;

            // The channel index is cast straight to DeviceMeasureChannel, so combo item order must
            // match the enum order. Auto-limit is sent as byte 1 or 0.
            deviceDriver.SetMeasureParam(conType, (DeviceMeasureChannel)pluginConfig.mesChannelIndex, pluginConfig.timeMeasureValue, (byte)(pluginConfig.autoLimSelect ? 1 : 0));
        }

        private void comboBox_ConType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isConfigViewed) return;
            pluginConfig.conTypeIndex = (byte)comboBox_ConType.SelectedIndex;
            // Only a connection-type change raises this flag; channel, time and auto-limit changes
            // do not.
            IsInterfaceChanged = true;
            ApplyDeviceParams();
        }

        private void measureParam_Changed(object sender, EventArgs e)
        {
            if (!isConfigViewed) return;
            // Reads all three controls, so the same handler works whichever of them raised the
            // event.
            pluginConfig.mesChannelIndex = (byte)comboBox_MeasChannel.SelectedIndex;
            pluginConfig.timeMeasureValue = (int)numericUpDown_Time.Value;
            pluginConfig.autoLimSelect = checkBox_AutoLimit.Checked;
            ApplyDeviceParams();
        }

        #endregion

        #region Прибор

        public void SetDockContainer(DockPanel dp)
        {
            dockPanel = dp;
        }

        // панель включается при наличии коннекта порта - запрос версии прибора
        private void FormControlPanel_EnabledChanged(object sender, EventArgs e)
        {
            // Only the switch to enabled triggers a version request; disabling the panel sends
            // nothing.
            if (Enabled) deviceDriver.ReadVersion();
        }

        public void SetControls(bool enable)
        {
            // The connection-type combo and the info labels are not in this list and stay usable
            // while the groups are disabled.
            toolStripSplitButton_Exchange.Enabled = enable;
            toolStripDropDownButton_Forms.Enabled = enable;
            groupBox_MeasureParam.Enabled = enable;
            groupBox_Limits.Enabled = enable;
        }

        public void ViewDeviceInfo()
        {
            // "F2" always shows two decimals; for example, 1.5 shows as 1.50, with the current
            // culture's separator.
            label_VersionValue.Text = deviceDriver.gstDeviceParams.firmwareVersion.ToString("F2");
            label_ModificationValue.Text = deviceDriver.gstDeviceParams.deviceModification.ToString();
            label_WindowValue.Text = deviceDriver.gstDeviceParams.windowInSecond.ToString();
        }

        private void toolStripMenuItem_Start_Click(object sender, EventArgs e)
        {
            StartExchange();
        }

        private void StartExchange()
        {
            // Settings are pushed first, so the exchange starts with what the controls currently
            // show.
            ApplyDeviceParams();
            deviceDriver.StartExchange();
            // Whichever item was chosen last becomes the split button's default, so clicking the
            // button body repeats it.
            SetExchangeItem(toolStripMenuItem_Start);
        }

        private void toolStripMenuItem_Stop_Click(object sender, EventArgs e)
        {
            deviceDriver.StopExchange();
            SetExchangeItem(toolStripMenuItem_Stop);
        }

        private void SetExchangeItem(ToolStripMenuItem item)
        {
            toolStripSplitButton_Exchange.DefaultItem = item;
            toolStripSplitButton_Exchange.Image = item.Image;
            toolStripSplitButton_Exchange.Text = item.Text;
        }

        private void toolStripSplitButton_Exchange_ButtonClick(object sender, EventArgs e)
        {
            // While no default item has been set, clicking the body does nothing.
            if (toolStripSplitButton_Exchange.DefaultItem != null) toolStripSplitButton_Exchange.DefaultItem.PerformClick();
        }

        #endregion

        #region Пределы

        /// <summary>
        /// Builds a new array on each call, with index 0–2 standing for phases 1–3. The order must
        /// match the device's Limit arrays read in ViewLimit.
        /// </summary>
        private NumericUpDown[] LimitsI()
        {
            return new NumericUpDown[] { numericUpDown_LimitI1, numericUpDown_LimitI2, numericUpDown_LimitI3 };
        }

        private NumericUpDown[] LimitsU()
        {
            return new NumericUpDown[] { numericUpDown_LimitU1, numericUpDown_LimitU2, numericUpDown_LimitU3 };
        }

        public void ViewLimit()
        {
            Label[] overflow = { label_Overflow1, label_Overflow2, label_Overflow3 };
            for (int i = 0; i < 3; i++)
            {
                // Driver values above the control's Maximum are shown as Maximum, because
                // assigning a larger Value would throw. Only indexes 0–2 of Limit, Limit_U and
                // IsOverflow are read.
                LimitsI()[i].Value = Math.Min(LimitsI()[i].Maximum, deviceDriver.gstDeviceParams.Limit[i]);
                LimitsU()[i].Value = Math.Min(LimitsU()[i].Maximum, deviceDriver.gstDeviceParams.Limit_U[i]);
                // An empty string clears the label when that phase has no overflow.
                overflow[i].Text = deviceDriver.gstDeviceParams.IsOverflow[i] ? "Перегрузка" : "";
            }
        }

        /// <summary>
        /// Пределы по току из описателя прибора
        /// </summary>
        public void SetDeviceLimitsI()
        {
            // An empty list returns early and leaves the previous Maximum and label text
            // unchanged.
            int count = deviceDriver.gstDeviceParams.limitValueI.Count;
            if (count == 0) return;
            string text = "";
            // Each value is followed by a separator; for example, 1, 5, 10 gives "1; 5; 10; ".
            foreach (object value in deviceDriver.gstDeviceParams.limitValueI)
                text += value.ToString() + "; ";
            // Maximum becomes the number of listed values, so three values allow 0..3 in each
            // current-limit box.
            foreach (NumericUpDown nud in LimitsI())
                nud.Maximum = count;
            label_LimitsI.Text = text;
        }

        private void numericUpDown_Limit1_ValueChanged(object sender, EventArgs e)
        {
            // установка для всех фаз по первой
            if (!checkBox_LimitAll.Checked) return;
            // C# chained assignment evaluates the right side once, then sets phase 3 and phase 2
            // to it. The value is clamped to phase 2's Maximum, which equals phase 3's for current
            // because SetDeviceLimitsI sets all three alike.
            numericUpDown_LimitI2.Value = numericUpDown_LimitI3.Value = Math.Min(numericUpDown_LimitI2.Maximum, numericUpDown_LimitI1.Value);
            numericUpDown_LimitU2.Value = numericUpDown_LimitU3.Value = Math.Min(numericUpDown_LimitU2.Maximum, numericUpDown_LimitU1.Value);
        }

        private void checkBox_LimitAll_CheckedChanged(object sender, EventArgs e)
        {
            // Not guarded by isConfigViewed; during ViewConfig it only writes back the value just
            // loaded.
            pluginConfig.setLimHandAll = checkBox_LimitAll.Checked;
            // Turning the option on copies phase 1 to phases 2 and 3 at once, without waiting for
            // the next edit.
            numericUpDown_Limit1_ValueChanged(sender, e);
        }

        private void button_SetLimit_Click(object sender, EventArgs e)
        {
            // Sends only the three current-limit values plus a trailing 0; the voltage boxes are
            // not included.
            deviceDriver.ChangeLimit((int)numericUpDown_LimitI1.Value, (int)numericUpDown_LimitI2.Value, (int)numericUpDown_LimitI3.Value, 0);
        }

        private void button_SetLimitI_Click(object sender, EventArgs e)
        {
            deviceDriver.ChangeLimit_I((int)numericUpDown_LimitI1.Value, (int)numericUpDown_LimitI2.Value, (int)numericUpDown_LimitI3.Value, 0);
        }

        private void button_SetLimitU_Click(object sender, EventArgs e)
        {
            deviceDriver.ChangeLimit_U((int)numericUpDown_LimitU1.Value, (int)numericUpDown_LimitU2.Value, (int)numericUpDown_LimitU3.Value, 0);
        }

        #endregion

        #region Дочерние формы

        public void OpenAdditionalModes()
        {
            // Built on first open and rebuilt after each close, because FormClosed sets the field
            // to null. Settings then come back from pluginConfig through RestoreAdditionalModes.
            if (formAdditionalModes == null)
            {
                // SetAdditionalMode is passed as the callback the form uses to start and stop a
                // mode.
                formAdditionalModes = new FormAdditionalModes(SetAdditionalMode, deviceDriver.newDeviceMeasureResult);
                formAdditionalModes.dataGridView_Energy.CellContentClick += new DataGridViewCellEventHandler(dataGridView_Energy_CellContentClick);
                formAdditionalModes.button_DosingStart.Click += new EventHandler(button_DosingStart_Click);
                // Stop's Enabled state marks a running mode, since SetAdditionalMode enables it on
                // start. The mode is stopped before the grids are stored.
                formAdditionalModes.FormClosing += delegate
                {
                    // закрытие формы останавливает запущенный режим
                    if (formAdditionalModes.toolStripButton_AddModeStop.Enabled) formAdditionalModes.toolStripButton_AddModeStop.PerformClick();
                    StoreAdditionalModes();
                };
                // FormClosed comes after FormClosing, so StoreAdditionalModes still finds the form
                // before the field becomes null.
                formAdditionalModes.FormClosed += delegate { formAdditionalModes = null; };
                // Runs after the handlers are attached and before Show, so the restored values are
                // in place when the form appears.
                RestoreAdditionalModes();
            }
            formAdditionalModes.Show(dockPanel);
        }

        public void OpenCalibrate()
        {
            if (formCalibrate == null)
            {
                // SetCalibrateAngle is passed as the form's start/stop callback.
                formCalibrate = new FormCalibrate(deviceDriver, SetCalibrateAngle);
                formCalibrate.FormClosed += delegate { formCalibrate = null; };
            }
            formCalibrate.Show(dockPanel);
        }

        public void OpenServiceMode()
        {
            formServiceMode.Show(dockPanel);
        }

        public void OpenManagementF0()
        {
            if (formManagementF0 == null)
            {
                formManagementF0 = new FormManagementF0(deviceDriver);
                formManagementF0.FormClosed += delegate { formManagementF0 = null; };
            }
            formManagementF0.Show(dockPanel);
        }

        public void OpenExchangeMonitor()
        {
            deviceDriver.ShowExchangeMonitor();
        }

        public void ClosingChildForms()
        {
            // Close fires the FormClosed handlers that null these fields. For additional modes it
            // also stops a running mode and stores its settings. The service form is only hidden.
            if (formAdditionalModes != null) formAdditionalModes.Close();
            if (formCalibrate != null) formCalibrate.Close();
            if (formManagementF0 != null) formManagementF0.Close();
            formServiceMode.Hide();
        }

        private void toolStripMenuItem_AdditionalModes_Click(object sender, EventArgs e) { OpenAdditionalModes(); }
        private void toolStripMenuItem_Calibrate_Click(object sender, EventArgs e) { OpenCalibrate(); }
        private void toolStripMenuItem_ServiceMode_Click(object sender, EventArgs e) { OpenServiceMode(); }
        private void toolStripMenuItem_ManagementF0_Click(object sender, EventArgs e) { OpenManagementF0(); }
        private void toolStripMenuItem_ExchangeMonitor_Click(object sender, EventArgs e) { OpenExchangeMonitor(); }

        #endregion

        #region Дополнительные режимы

        /// <summary>
        /// Запуск и останов режимов формы дополнительных режимов: индекс вкладки выбирает режим прибора
        /// </summary>
        private void SetAdditionalMode(Int32 index, Boolean start)
        {
            FormAdditionalModes fam = formAdditionalModes;
            if (start)
            {
                // Starting the exchange here also pushes the panel's measurement parameters
                // through StartExchange.
                if (!deviceDriver.gstExchangeParams.IsExchangeRunning) StartExchange();
                // The tab index is added to mode_MeasureMistake: index 0 gives that mode and
                // higher indexes give the following enum values. A mode matched by neither branch
                // below is set with no parameters.
                deviceDriver.geDeviceWorkMode = (DeviceWorkMode)((int)DeviceWorkMode.mode_MeasureMistake + index);
                if (deviceDriver.geDeviceWorkMode == DeviceWorkMode.mode_MeasureMistake)
                {
                    // Each group covers four consecutive grid rows, so group 1 uses rows 4–7.
                    int group = fam.comboBox_ActiveGroup.SelectedIndex;
                    byte[] polar = new byte[4], input = new byte[4], delim = new byte[4];
                    for (int i = 0; i < 4; i++)
                    {
                        DataGridViewCellCollection cells = fam.dataGridView_Mistake.Rows[group * 4 + i].Cells;
                        input[i] = (byte)((bool)cells["Column_Select"].Value ? 1 : 0);
                        polar[i] = fam.FrontNameToIndex(Convert.ToString(cells["Column_Front"].Value));
                        // An empty divider cell counts as "1"; Convert.ToByte parses the cell's
                        // text.
                        delim[i] = Convert.ToByte(cells["Column_Delim"].Value ?? "1");
                        deviceDriver.ClearMeasureMistakeParam(i);
                        double reduct;
                        // On a failed parse, TryParse sets reduct to 0, so an empty or invalid
                        // constant is sent as zero. Parsing follows the current culture.
                        Double.TryParse(Convert.ToString(cells["Column_Reduct"].Value), out reduct);
                        deviceDriver.gstDeviceParams.mistakeParam[i].MetterReduct = reduct;
                        deviceDriver.gstDeviceParams.mistakeParam[i].MeasurePower = fam.EnergyNameToIndex(Convert.ToString(cells["Column_Energy"].Value));
                        deviceDriver.gstDeviceParams.mistakeParam[i].Delimeter = delim[i];
                    }
                    // Groups are sent 1-based; the stop path sends 0 with all-zero arrays.
                    deviceDriver.SetMistakeParam((byte)(group + 1), polar, (int)fam.numericUpDown_TimeMeasure.Value, 0, input, delim);
                }
                else if (deviceDriver.geDeviceWorkMode == DeviceWorkMode.mode_DosingEnergy)
                {
                    // Position in this array must match the item order of
                    // comboBox_DosingPowerType.
                    DeviceMeasureParam[] power = { DeviceMeasureParam.meas_PE, DeviceMeasureParam.meas_SE, DeviceMeasureParam.meas_QPIFE, DeviceMeasureParam.meas_QPVE,
                                                   DeviceMeasureParam.meas_QDE, DeviceMeasureParam.meas_QDINTE, DeviceMeasureParam.meas_QNTE };
                    deviceDriver.gstDeviceParams.dosingEnergyMeasureComponent = power[fam.comboBox_DosingPowerType.SelectedIndex];
                    deviceDriver.SetEnegryDosingParams(fam.comboBox_DosingModeParams.SelectedIndex, (int)deviceDriver.gstDeviceParams.dosingEnergyMeasureComponent);
                }
            }
            else
            {
                // The mistake parameters are cleared only when that mode is active; running energy
                // inputs are stopped in every case.
                if (deviceDriver.geDeviceWorkMode == DeviceWorkMode.mode_MeasureMistake)
                    deviceDriver.SetMistakeParam(0, new byte[4], 0, 0, new byte[4], new byte[4]);
                // останов входов, считающих энергию, по одному
                for (int i = 0; i < 4; i++)
                {
                    // Each running input gets its own call with a one-hot array; for example,
                    // inputs 0 and 2 running give [1,0,0,0] and then [0,0,1,0].
                    if (!deviceDriver.gstDeviceParams.fl_EnergyRun[i]) continue;
                    byte[] input = new byte[4];
                    input[i] = 1;
                    deviceDriver.StopEnegryMeasure(input);
                }
                // Every stop returns the driver to parameter measurement, whichever mode was
                // running.
                deviceDriver.geDeviceWorkMode = DeviceWorkMode.mode_MeasureParam;
            }
            // These two states are what the FormClosing handler checks to see whether a mode is
            // running.
            fam.toolStripButton_AddModeStart.Enabled = !start;
            fam.toolStripButton_AddModeStop.Enabled = start;
        }

        // кнопки старта/стопа энергии в строке входа
        private void dataGridView_Energy_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = formAdditionalModes.dataGridView_Energy;
            // Header clicks have index -1 and are ignored, as are read-only cells, so disabled
            // buttons send nothing.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || dgv[e.ColumnIndex, e.RowIndex].ReadOnly) return;
            byte[] input = new byte[4];
            // Input number is the row minus the first row of the active group; for example, group
            // 1, row 6 gives input 2.
            input[e.RowIndex - 4 * formAdditionalModes.comboBox_ActiveGroup2.SelectedIndex] = 1;
            // The row's Stop cell is enabled after a start and disabled after a stop.
            DataGridViewCell stopCell = dgv.Rows[e.RowIndex].Cells["Column_Stop"];
            if (dgv.Columns[e.ColumnIndex].Name == "Column_Start")
            {
                deviceDriver.StartEnegryMeasure(input);
                formAdditionalModes.EnableCell(stopCell, true);
            }
            else if (dgv.Columns[e.ColumnIndex].Name == "Column_Stop")
            {
                deviceDriver.StopEnegryMeasure(input);
                formAdditionalModes.EnableCell(stopCell, false);
            }
        }

        private void button_DosingStart_Click(object sender, EventArgs e)
        {
            double dose;
            // Text that is not a number is ignored and the button stays enabled; otherwise it is
            // disabled before dosing starts.
            if (!Double.TryParse(formAdditionalModes.textBox_DosingEnergyVal.Text, out dose)) return;
            formAdditionalModes.button_DosingStart.Enabled = false;
            deviceDriver.StartEnergyDosing(dose);
        }

        // настройки формы дополнительных режимов - в конфигурацию
        private void StoreAdditionalModes()
        {
            FormAdditionalModes fam = formAdditionalModes;
            // Each setting is stored as an array with one entry per grid row. The arrays are
            // rebuilt on every call, so their length follows the grid's current row count.
            int rows = fam.dataGridView_Mistake.RowCount;
            pluginConfig.mistake_TimeMeasure = (int)fam.numericUpDown_TimeMeasure.Value;
            pluginConfig.mistake_ActiveGroup = fam.comboBox_ActiveGroup.SelectedIndex;
            pluginConfig.mistake_SelectedInput = new bool[rows];
            pluginConfig.mistake_Front = new string[rows];
            pluginConfig.mistake_Delimeter = new string[rows];
            pluginConfig.mistake_MetterReduct = new string[rows];
            pluginConfig.mistake_EnergyType = new string[rows];
            for (int i = 0; i < rows; i++)
            {
                DataGridViewCellCollection cells = fam.dataGridView_Mistake.Rows[i].Cells;
                pluginConfig.mistake_SelectedInput[i] = (bool)cells["Column_Select"].Value;
                // Convert.ToString turns a null cell into "", which RestoreAdditionalModes
                // converts back to null for the combo columns.
                pluginConfig.mistake_Front[i] = Convert.ToString(cells["Column_Front"].Value);
                pluginConfig.mistake_Delimeter[i] = Convert.ToString(cells["Column_Delim"].Value);
                pluginConfig.mistake_MetterReduct[i] = Convert.ToString(cells["Column_Reduct"].Value);
                pluginConfig.mistake_EnergyType[i] = Convert.ToString(cells["Column_Energy"].Value);
            }

            rows = fam.dataGridView_Energy.RowCount;
            pluginConfig.energy_ActiveGroup = fam.comboBox_ActiveGroup2.SelectedIndex;
            pluginConfig.energy_Duplication = fam.comboBox_Duplication.SelectedIndex;
            pluginConfig.energy_SelectedInput = new bool[rows];
            pluginConfig.energy_Front = new string[rows];
            pluginConfig.energy_Delimeter = new string[rows];
            for (int i = 0; i < rows; i++)
            {
                DataGridViewCellCollection cells = fam.dataGridView_Energy.Rows[i].Cells;
                pluginConfig.energy_SelectedInput[i] = (bool)cells["Column_Select2"].Value;
                pluginConfig.energy_Front[i] = Convert.ToString(cells["Column_Front2"].Value);
                pluginConfig.energy_Delimeter[i] = Convert.ToString(cells["Column_Delim2"].Value);
            }

            // Dosing values are stored with the energy data; RestoreAdditionalModes reads them
            // back only when the energy arrays exist.
            pluginConfig.dosing_mode = fam.comboBox_DosingModeParams.SelectedIndex;
            pluginConfig.dosing_powerType = fam.comboBox_DosingPowerType.SelectedIndex;
            pluginConfig.dosing_energyValue = fam.textBox_DosingEnergyVal.Text;
        }

        // настройки из конфигурации - в форму дополнительных режимов
        private void RestoreAdditionalModes()
        {
            FormAdditionalModes fam = formAdditionalModes;
            // A null array means the form has never been stored, so the form keeps its designer
            // defaults.
            if (pluginConfig.mistake_SelectedInput != null)
            {
                fam.numericUpDown_TimeMeasure.Value = Math.Max(fam.numericUpDown_TimeMeasure.Minimum, Math.Min(fam.numericUpDown_TimeMeasure.Maximum, pluginConfig.mistake_TimeMeasure));
                fam.comboBox_ActiveGroup.SelectedIndex = pluginConfig.mistake_ActiveGroup;
                // Bounded by both the stored length and the grid's row count, so only rows present
                // in both are restored.
                for (int i = 0; i < pluginConfig.mistake_SelectedInput.Length && i < fam.dataGridView_Mistake.RowCount; i++)
                {
                    DataGridViewCellCollection cells = fam.dataGridView_Mistake.Rows[i].Cells;
                    cells["Column_Select"].Value = pluginConfig.mistake_SelectedInput[i];
                    cells["Column_Front"].Value = pluginConfig.mistake_Front[i];
                    // The "" stored for an empty cell becomes null again. Setting "" in a combo
                    // cell would be a value not in its list.
                    cells["Column_Delim"].Value = pluginConfig.mistake_Delimeter[i] == "" ? null : pluginConfig.mistake_Delimeter[i];
                    cells["Column_Reduct"].Value = pluginConfig.mistake_MetterReduct[i];
                    cells["Column_Energy"].Value = pluginConfig.mistake_EnergyType[i] == "" ? null : pluginConfig.mistake_EnergyType[i];
                }
            }
            if (pluginConfig.energy_SelectedInput != null)
            {
                fam.comboBox_ActiveGroup2.SelectedIndex = pluginConfig.energy_ActiveGroup;
                fam.comboBox_Duplication.SelectedIndex = pluginConfig.energy_Duplication;
                for (int i = 0; i < pluginConfig.energy_SelectedInput.Length && i < fam.dataGridView_Energy.RowCount; i++)
                {
                    DataGridViewCellCollection cells = fam.dataGridView_Energy.Rows[i].Cells;
                    cells["Column_Select2"].Value = pluginConfig.energy_SelectedInput[i];
                    cells["Column_Front2"].Value = pluginConfig.energy_Front[i];
                    cells["Column_Delim2"].Value = pluginConfig.energy_Delimeter[i] == "" ? null : pluginConfig.energy_Delimeter[i];
                }
                // Restored only inside this block, matching StoreAdditionalModes, which writes
                // them together with the energy arrays.
                fam.comboBox_DosingModeParams.SelectedIndex = pluginConfig.dosing_mode;
                fam.comboBox_DosingPowerType.SelectedIndex = pluginConfig.dosing_powerType;
                fam.textBox_DosingEnergyVal.Text = pluginConfig.dosing_energyValue;
            }
        }

        #endregion

        #region Калибровка

        /// <summary>
        /// Измерение погрешности на входе, с постоянной и временем, выбранными в форме калибровки
        /// </summary>
        private void SetCalibrateAngle(Boolean start)
        {
            if (start)
            {
                if (!deviceDriver.gstExchangeParams.IsExchangeRunning) StartExchange();
                deviceDriver.geDeviceWorkMode = DeviceWorkMode.mode_MeasureMistake;
                int input = formCalibrate.comboBox_Mistake_Input.SelectedIndex;
                // Calibration always uses divider 1 on all four inputs and active-power energy on
                // the chosen input.
                byte[] inputs = new byte[4], delim = new byte[4] { 1, 1, 1, 1 };
                // One-hot selection of the chosen input; for example, index 2 gives [0,0,1,0].
                inputs[input] = 1;
                deviceDriver.ClearMeasureMistakeParam(input);
                double reduct;
                // A failed parse leaves reduct at 0, as in SetAdditionalMode.
                Double.TryParse(formCalibrate.textBox_Mistake_Reduct.Text, out reduct);
                deviceDriver.gstDeviceParams.mistakeParam[input].MetterReduct = reduct;
                deviceDriver.gstDeviceParams.mistakeParam[input].MeasurePower = DeviceMeasureParam.meas_PE;
                // Sent as group 1 with all-zero polarity, whichever group the additional-modes
                // form has selected.
                deviceDriver.SetMistakeParam(1, new byte[4], (int)formCalibrate.numericUpDown_Mistake_Time.Value, 0, inputs, delim);
            }
            else
            {
                // Clears the mistake parameters without checking the current mode, unlike
                // SetAdditionalMode's stop path.
                deviceDriver.SetMistakeParam(0, new byte[4], 0, 0, new byte[4], new byte[4]);
                deviceDriver.geDeviceWorkMode = DeviceWorkMode.mode_MeasureParam;
            }
        }

        #endregion
    }
}
