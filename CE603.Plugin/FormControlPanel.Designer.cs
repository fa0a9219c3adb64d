namespace CE603.Plugin
{
    partial class FormControlPanel
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormControlPanel));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButton_Exchange = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItem_Start = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Stop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton_Forms = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem_AdditionalModes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Calibrate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ServiceMode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ManagementF0 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ExchangeMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.progressBar_Measure = new System.Windows.Forms.ProgressBar();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.groupBox_DeviceInfo = new System.Windows.Forms.GroupBox();
            this.label_Version = new System.Windows.Forms.Label();
            this.label_VersionValue = new System.Windows.Forms.Label();
            this.label_Modification = new System.Windows.Forms.Label();
            this.label_ModificationValue = new System.Windows.Forms.Label();
            this.label_Window = new System.Windows.Forms.Label();
            this.label_WindowValue = new System.Windows.Forms.Label();
            this.groupBox_MeasureParam = new System.Windows.Forms.GroupBox();
            this.label_ConType = new System.Windows.Forms.Label();
            this.comboBox_ConType = new System.Windows.Forms.ComboBox();
            this.label_MeasChannel = new System.Windows.Forms.Label();
            this.comboBox_MeasChannel = new System.Windows.Forms.ComboBox();
            this.label_Time = new System.Windows.Forms.Label();
            this.numericUpDown_Time = new System.Windows.Forms.NumericUpDown();
            this.checkBox_AutoLimit = new System.Windows.Forms.CheckBox();
            this.groupBox_Limits = new System.Windows.Forms.GroupBox();
            this.label_LimitI = new System.Windows.Forms.Label();
            this.label_LimitU = new System.Windows.Forms.Label();
            this.label_Phase1 = new System.Windows.Forms.Label();
            this.numericUpDown_LimitI1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_LimitU1 = new System.Windows.Forms.NumericUpDown();
            this.label_Overflow1 = new System.Windows.Forms.Label();
            this.label_Phase2 = new System.Windows.Forms.Label();
            this.numericUpDown_LimitI2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_LimitU2 = new System.Windows.Forms.NumericUpDown();
            this.label_Overflow2 = new System.Windows.Forms.Label();
            this.label_Phase3 = new System.Windows.Forms.Label();
            this.numericUpDown_LimitI3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_LimitU3 = new System.Windows.Forms.NumericUpDown();
            this.label_Overflow3 = new System.Windows.Forms.Label();
            this.checkBox_LimitAll = new System.Windows.Forms.CheckBox();
            this.button_SetLimit = new System.Windows.Forms.Button();
            this.button_SetLimitI = new System.Windows.Forms.Button();
            this.button_SetLimitU = new System.Windows.Forms.Button();
            this.label_LimitsI = new System.Windows.Forms.Label();
            this.toolStrip.SuspendLayout();
            this.groupBox_DeviceInfo.SuspendLayout();
            this.groupBox_MeasureParam.SuspendLayout();
            this.groupBox_Limits.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton_Exchange,
            this.toolStripDropDownButton_Forms});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(260, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // toolStripSplitButton_Exchange
            // 
            this.toolStripSplitButton_Exchange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Start,
            this.toolStripMenuItem_Stop});
            this.toolStripSplitButton_Exchange.DefaultItem = this.toolStripMenuItem_Start;
            this.toolStripSplitButton_Exchange.Image = global::CE603.Plugin.Properties.Resources.control;
            this.toolStripSplitButton_Exchange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton_Exchange.Name = "toolStripSplitButton_Exchange";
            this.toolStripSplitButton_Exchange.Text = "Старт";
            this.toolStripSplitButton_Exchange.ButtonClick += new System.EventHandler(this.toolStripSplitButton_Exchange_ButtonClick);
            // 
            // toolStripMenuItem_Start
            // 
            this.toolStripMenuItem_Start.Image = global::CE603.Plugin.Properties.Resources.control;
            this.toolStripMenuItem_Start.Name = "toolStripMenuItem_Start";
            this.toolStripMenuItem_Start.Text = "Старт";
            this.toolStripMenuItem_Start.Click += new System.EventHandler(this.toolStripMenuItem_Start_Click);
            // 
            // toolStripMenuItem_Stop
            // 
            this.toolStripMenuItem_Stop.Image = global::CE603.Plugin.Properties.Resources.control_stop_square;
            this.toolStripMenuItem_Stop.Name = "toolStripMenuItem_Stop";
            this.toolStripMenuItem_Stop.Text = "Стоп";
            this.toolStripMenuItem_Stop.Click += new System.EventHandler(this.toolStripMenuItem_Stop_Click);
            // 
            // toolStripDropDownButton_Forms
            // 
            this.toolStripDropDownButton_Forms.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton_Forms.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_AdditionalModes,
            this.toolStripMenuItem_Calibrate,
            this.toolStripMenuItem_ServiceMode,
            this.toolStripMenuItem_ManagementF0,
            this.toolStripMenuItem_ExchangeMonitor});
            this.toolStripDropDownButton_Forms.Name = "toolStripDropDownButton_Forms";
            this.toolStripDropDownButton_Forms.Text = "Режимы";
            // 
            // toolStripMenuItem_AdditionalModes
            // 
            this.toolStripMenuItem_AdditionalModes.Name = "toolStripMenuItem_AdditionalModes";
            this.toolStripMenuItem_AdditionalModes.Text = "Дополнительные режимы";
            this.toolStripMenuItem_AdditionalModes.Click += new System.EventHandler(this.toolStripMenuItem_AdditionalModes_Click);
            // 
            // toolStripMenuItem_Calibrate
            // 
            this.toolStripMenuItem_Calibrate.Name = "toolStripMenuItem_Calibrate";
            this.toolStripMenuItem_Calibrate.Text = "Калибровка";
            this.toolStripMenuItem_Calibrate.Click += new System.EventHandler(this.toolStripMenuItem_Calibrate_Click);
            // 
            // toolStripMenuItem_ServiceMode
            // 
            this.toolStripMenuItem_ServiceMode.Name = "toolStripMenuItem_ServiceMode";
            this.toolStripMenuItem_ServiceMode.Text = "Сервисный режим";
            this.toolStripMenuItem_ServiceMode.Click += new System.EventHandler(this.toolStripMenuItem_ServiceMode_Click);
            // 
            // toolStripMenuItem_ManagementF0
            // 
            this.toolStripMenuItem_ManagementF0.Name = "toolStripMenuItem_ManagementF0";
            this.toolStripMenuItem_ManagementF0.Text = "Управление F0";
            this.toolStripMenuItem_ManagementF0.Click += new System.EventHandler(this.toolStripMenuItem_ManagementF0_Click);
            // 
            // toolStripMenuItem_ExchangeMonitor
            // 
            this.toolStripMenuItem_ExchangeMonitor.Name = "toolStripMenuItem_ExchangeMonitor";
            this.toolStripMenuItem_ExchangeMonitor.Text = "Монитор обмена";
            this.toolStripMenuItem_ExchangeMonitor.Click += new System.EventHandler(this.toolStripMenuItem_ExchangeMonitor_Click);
            // 
            // progressBar_Measure
            // 
            this.progressBar_Measure.Location = new System.Drawing.Point(6, 30);
            this.progressBar_Measure.Name = "progressBar_Measure";
            this.progressBar_Measure.Size = new System.Drawing.Size(248, 12);
            this.progressBar_Measure.TabIndex = 1;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(48, 48);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.Add("DevicePicture", ((System.Drawing.Image)(resources.GetObject("imageList.DevicePicture"))));
            // 
            // groupBox_DeviceInfo
            // 
            this.groupBox_DeviceInfo.Controls.Add(this.label_Version);
            this.groupBox_DeviceInfo.Controls.Add(this.label_VersionValue);
            this.groupBox_DeviceInfo.Controls.Add(this.label_Modification);
            this.groupBox_DeviceInfo.Controls.Add(this.label_ModificationValue);
            this.groupBox_DeviceInfo.Controls.Add(this.label_Window);
            this.groupBox_DeviceInfo.Controls.Add(this.label_WindowValue);
            this.groupBox_DeviceInfo.Location = new System.Drawing.Point(6, 48);
            this.groupBox_DeviceInfo.Name = "groupBox_DeviceInfo";
            this.groupBox_DeviceInfo.Size = new System.Drawing.Size(248, 78);
            this.groupBox_DeviceInfo.TabIndex = 2;
            this.groupBox_DeviceInfo.Text = "Прибор";
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.Location = new System.Drawing.Point(6, 18);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(100, 13);
            this.label_Version.Text = "Версия ПО:";
            // 
            // label_VersionValue
            // 
            this.label_VersionValue.AutoSize = true;
            this.label_VersionValue.Location = new System.Drawing.Point(120, 18);
            this.label_VersionValue.Name = "label_VersionValue";
            this.label_VersionValue.Size = new System.Drawing.Size(100, 13);
            this.label_VersionValue.Text = "-";
            // 
            // label_Modification
            // 
            this.label_Modification.AutoSize = true;
            this.label_Modification.Location = new System.Drawing.Point(6, 37);
            this.label_Modification.Name = "label_Modification";
            this.label_Modification.Size = new System.Drawing.Size(100, 13);
            this.label_Modification.Text = "Исполнение:";
            // 
            // label_ModificationValue
            // 
            this.label_ModificationValue.AutoSize = true;
            this.label_ModificationValue.Location = new System.Drawing.Point(120, 37);
            this.label_ModificationValue.Name = "label_ModificationValue";
            this.label_ModificationValue.Size = new System.Drawing.Size(100, 13);
            this.label_ModificationValue.Text = "-";
            // 
            // label_Window
            // 
            this.label_Window.AutoSize = true;
            this.label_Window.Location = new System.Drawing.Point(6, 56);
            this.label_Window.Name = "label_Window";
            this.label_Window.Size = new System.Drawing.Size(100, 13);
            this.label_Window.Text = "Окон в секунду:";
            // 
            // label_WindowValue
            // 
            this.label_WindowValue.AutoSize = true;
            this.label_WindowValue.Location = new System.Drawing.Point(120, 56);
            this.label_WindowValue.Name = "label_WindowValue";
            this.label_WindowValue.Size = new System.Drawing.Size(100, 13);
            this.label_WindowValue.Text = "-";
            // 
            // groupBox_MeasureParam
            // 
            this.groupBox_MeasureParam.Controls.Add(this.label_ConType);
            this.groupBox_MeasureParam.Controls.Add(this.comboBox_ConType);
            this.groupBox_MeasureParam.Controls.Add(this.label_MeasChannel);
            this.groupBox_MeasureParam.Controls.Add(this.comboBox_MeasChannel);
            this.groupBox_MeasureParam.Controls.Add(this.label_Time);
            this.groupBox_MeasureParam.Controls.Add(this.numericUpDown_Time);
            this.groupBox_MeasureParam.Controls.Add(this.checkBox_AutoLimit);
            this.groupBox_MeasureParam.Location = new System.Drawing.Point(6, 132);
            this.groupBox_MeasureParam.Name = "groupBox_MeasureParam";
            this.groupBox_MeasureParam.Size = new System.Drawing.Size(248, 124);
            this.groupBox_MeasureParam.TabIndex = 3;
            this.groupBox_MeasureParam.Text = "Параметры измерения";
            // 
            // label_ConType
            // 
            this.label_ConType.AutoSize = true;
            this.label_ConType.Location = new System.Drawing.Point(6, 22);
            this.label_ConType.Name = "label_ConType";
            this.label_ConType.Size = new System.Drawing.Size(80, 13);
            this.label_ConType.Text = "Подключение:";
            // 
            // comboBox_ConType
            // 
            this.comboBox_ConType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ConType.FormattingEnabled = true;
            this.comboBox_ConType.Items.AddRange(new object[] {
            "1 фаза",
            "2 фаза",
            "3 фаза",
            "Полная мощность",
            "Оптоинтерфейс"});
            this.comboBox_ConType.Location = new System.Drawing.Point(100, 19);
            this.comboBox_ConType.Name = "comboBox_ConType";
            this.comboBox_ConType.Size = new System.Drawing.Size(140, 21);
            this.comboBox_ConType.TabIndex = 0;
            this.comboBox_ConType.SelectedIndexChanged += new System.EventHandler(this.comboBox_ConType_SelectedIndexChanged);
            // 
            // label_MeasChannel
            // 
            this.label_MeasChannel.AutoSize = true;
            this.label_MeasChannel.Location = new System.Drawing.Point(6, 49);
            this.label_MeasChannel.Name = "label_MeasChannel";
            this.label_MeasChannel.Size = new System.Drawing.Size(80, 13);
            this.label_MeasChannel.Text = "Канал:";
            // 
            // comboBox_MeasChannel
            // 
            this.comboBox_MeasChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MeasChannel.FormattingEnabled = true;
            this.comboBox_MeasChannel.Items.AddRange(new object[] {
            "Канал 1",
            "Канал 2",
            "Канал 3"});
            this.comboBox_MeasChannel.Location = new System.Drawing.Point(100, 46);
            this.comboBox_MeasChannel.Name = "comboBox_MeasChannel";
            this.comboBox_MeasChannel.Size = new System.Drawing.Size(140, 21);
            this.comboBox_MeasChannel.TabIndex = 1;
            this.comboBox_MeasChannel.SelectedIndexChanged += new System.EventHandler(this.measureParam_Changed);
            // 
            // label_Time
            // 
            this.label_Time.AutoSize = true;
            this.label_Time.Location = new System.Drawing.Point(6, 75);
            this.label_Time.Name = "label_Time";
            this.label_Time.Size = new System.Drawing.Size(80, 13);
            this.label_Time.Text = "Время, с:";
            // 
            // numericUpDown_Time
            // 
            this.numericUpDown_Time.Location = new System.Drawing.Point(100, 73);
            this.numericUpDown_Time.Name = "numericUpDown_Time";
            this.numericUpDown_Time.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_Time.TabIndex = 2;
            this.numericUpDown_Time.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDown_Time.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Time.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Time.ValueChanged += new System.EventHandler(this.measureParam_Changed);
            // 
            // checkBox_AutoLimit
            // 
            this.checkBox_AutoLimit.AutoSize = true;
            this.checkBox_AutoLimit.Location = new System.Drawing.Point(9, 99);
            this.checkBox_AutoLimit.Name = "checkBox_AutoLimit";
            this.checkBox_AutoLimit.Size = new System.Drawing.Size(150, 17);
            this.checkBox_AutoLimit.TabIndex = 3;
            this.checkBox_AutoLimit.Text = "Автовыбор предела";
            this.checkBox_AutoLimit.CheckedChanged += new System.EventHandler(this.measureParam_Changed);
            // 
            // groupBox_Limits
            // 
            this.groupBox_Limits.Controls.Add(this.label_LimitI);
            this.groupBox_Limits.Controls.Add(this.label_LimitU);
            this.groupBox_Limits.Controls.Add(this.label_Phase1);
            this.groupBox_Limits.Controls.Add(this.numericUpDown_LimitI1);
            this.groupBox_Limits.Controls.Add(this.numericUpDown_LimitU1);
            this.groupBox_Limits.Controls.Add(this.label_Overflow1);
            this.groupBox_Limits.Controls.Add(this.label_Phase2);
            this.groupBox_Limits.Controls.Add(this.numericUpDown_LimitI2);
            this.groupBox_Limits.Controls.Add(this.numericUpDown_LimitU2);
            this.groupBox_Limits.Controls.Add(this.label_Overflow2);
            this.groupBox_Limits.Controls.Add(this.label_Phase3);
            this.groupBox_Limits.Controls.Add(this.numericUpDown_LimitI3);
            this.groupBox_Limits.Controls.Add(this.numericUpDown_LimitU3);
            this.groupBox_Limits.Controls.Add(this.label_Overflow3);
            this.groupBox_Limits.Controls.Add(this.checkBox_LimitAll);
            this.groupBox_Limits.Controls.Add(this.button_SetLimit);
            this.groupBox_Limits.Controls.Add(this.button_SetLimitI);
            this.groupBox_Limits.Controls.Add(this.button_SetLimitU);
            this.groupBox_Limits.Controls.Add(this.label_LimitsI);
            this.groupBox_Limits.Location = new System.Drawing.Point(6, 262);
            this.groupBox_Limits.Name = "groupBox_Limits";
            this.groupBox_Limits.Size = new System.Drawing.Size(248, 200);
            this.groupBox_Limits.TabIndex = 4;
            this.groupBox_Limits.Text = "Пределы";
            // 
            // label_LimitI
            // 
            this.label_LimitI.AutoSize = true;
            this.label_LimitI.Location = new System.Drawing.Point(60, 18);
            this.label_LimitI.Name = "label_LimitI";
            this.label_LimitI.Size = new System.Drawing.Size(50, 13);
            this.label_LimitI.Text = "I";
            // 
            // label_LimitU
            // 
            this.label_LimitU.AutoSize = true;
            this.label_LimitU.Location = new System.Drawing.Point(120, 18);
            this.label_LimitU.Name = "label_LimitU";
            this.label_LimitU.Size = new System.Drawing.Size(50, 13);
            this.label_LimitU.Text = "U";
            // 
            // label_Phase1
            // 
            this.label_Phase1.AutoSize = true;
            this.label_Phase1.Location = new System.Drawing.Point(6, 38);
            this.label_Phase1.Name = "label_Phase1";
            this.label_Phase1.Size = new System.Drawing.Size(50, 13);
            this.label_Phase1.Text = "Фаза 1";
            // 
            // numericUpDown_LimitI1
            // 
            this.numericUpDown_LimitI1.Location = new System.Drawing.Point(60, 36);
            this.numericUpDown_LimitI1.Name = "numericUpDown_LimitI1";
            this.numericUpDown_LimitI1.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_LimitI1.TabIndex = 0;
            this.numericUpDown_LimitI1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_LimitI1.ValueChanged += new System.EventHandler(this.numericUpDown_Limit1_ValueChanged);
            // 
            // numericUpDown_LimitU1
            // 
            this.numericUpDown_LimitU1.Location = new System.Drawing.Point(120, 36);
            this.numericUpDown_LimitU1.Name = "numericUpDown_LimitU1";
            this.numericUpDown_LimitU1.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_LimitU1.TabIndex = 1;
            this.numericUpDown_LimitU1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_LimitU1.ValueChanged += new System.EventHandler(this.numericUpDown_Limit1_ValueChanged);
            // 
            // label_Overflow1
            // 
            this.label_Overflow1.AutoSize = true;
            this.label_Overflow1.ForeColor = System.Drawing.Color.Red;
            this.label_Overflow1.Location = new System.Drawing.Point(176, 38);
            this.label_Overflow1.Name = "label_Overflow1";
            this.label_Overflow1.Size = new System.Drawing.Size(66, 13);
            // 
            // label_Phase2
            // 
            this.label_Phase2.AutoSize = true;
            this.label_Phase2.Location = new System.Drawing.Point(6, 64);
            this.label_Phase2.Name = "label_Phase2";
            this.label_Phase2.Size = new System.Drawing.Size(50, 13);
            this.label_Phase2.Text = "Фаза 2";
            // 
            // numericUpDown_LimitI2
            // 
            this.numericUpDown_LimitI2.Location = new System.Drawing.Point(60, 62);
            this.numericUpDown_LimitI2.Name = "numericUpDown_LimitI2";
            this.numericUpDown_LimitI2.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_LimitI2.TabIndex = 2;
            this.numericUpDown_LimitI2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // numericUpDown_LimitU2
            // 
            this.numericUpDown_LimitU2.Location = new System.Drawing.Point(120, 62);
            this.numericUpDown_LimitU2.Name = "numericUpDown_LimitU2";
            this.numericUpDown_LimitU2.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_LimitU2.TabIndex = 3;
            this.numericUpDown_LimitU2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // label_Overflow2
            // 
            this.label_Overflow2.AutoSize = true;
            this.label_Overflow2.ForeColor = System.Drawing.Color.Red;
            this.label_Overflow2.Location = new System.Drawing.Point(176, 64);
            this.label_Overflow2.Name = "label_Overflow2";
            this.label_Overflow2.Size = new System.Drawing.Size(66, 13);
            // 
            // label_Phase3
            // 
            this.label_Phase3.AutoSize = true;
            this.label_Phase3.Location = new System.Drawing.Point(6, 90);
            this.label_Phase3.Name = "label_Phase3";
            this.label_Phase3.Size = new System.Drawing.Size(50, 13);
            this.label_Phase3.Text = "Фаза 3";
            // 
            // numericUpDown_LimitI3
            // 
            this.numericUpDown_LimitI3.Location = new System.Drawing.Point(60, 88);
            this.numericUpDown_LimitI3.Name = "numericUpDown_LimitI3";
            this.numericUpDown_LimitI3.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_LimitI3.TabIndex = 4;
            this.numericUpDown_LimitI3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // numericUpDown_LimitU3
            // 
            this.numericUpDown_LimitU3.Location = new System.Drawing.Point(120, 88);
            this.numericUpDown_LimitU3.Name = "numericUpDown_LimitU3";
            this.numericUpDown_LimitU3.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_LimitU3.TabIndex = 5;
            this.numericUpDown_LimitU3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // label_Overflow3
            // 
            this.label_Overflow3.AutoSize = true;
            this.label_Overflow3.ForeColor = System.Drawing.Color.Red;
            this.label_Overflow3.Location = new System.Drawing.Point(176, 90);
            this.label_Overflow3.Name = "label_Overflow3";
            this.label_Overflow3.Size = new System.Drawing.Size(66, 13);
            // 
            // checkBox_LimitAll
            // 
            this.checkBox_LimitAll.AutoSize = true;
            this.checkBox_LimitAll.Location = new System.Drawing.Point(9, 116);
            this.checkBox_LimitAll.Name = "checkBox_LimitAll";
            this.checkBox_LimitAll.Size = new System.Drawing.Size(150, 17);
            this.checkBox_LimitAll.TabIndex = 6;
            this.checkBox_LimitAll.Text = "Для всех фаз";
            this.checkBox_LimitAll.CheckedChanged += new System.EventHandler(this.checkBox_LimitAll_CheckedChanged);
            // 
            // button_SetLimit
            // 
            this.button_SetLimit.Location = new System.Drawing.Point(6, 139);
            this.button_SetLimit.Name = "button_SetLimit";
            this.button_SetLimit.Size = new System.Drawing.Size(90, 23);
            this.button_SetLimit.TabIndex = 7;
            this.button_SetLimit.Text = "Установить";
            this.button_SetLimit.UseVisualStyleBackColor = true;
            this.button_SetLimit.Click += new System.EventHandler(this.button_SetLimit_Click);
            // 
            // button_SetLimitI
            // 
            this.button_SetLimitI.Location = new System.Drawing.Point(102, 139);
            this.button_SetLimitI.Name = "button_SetLimitI";
            this.button_SetLimitI.Size = new System.Drawing.Size(70, 23);
            this.button_SetLimitI.TabIndex = 7;
            this.button_SetLimitI.Text = "Уст. I";
            this.button_SetLimitI.UseVisualStyleBackColor = true;
            this.button_SetLimitI.Click += new System.EventHandler(this.button_SetLimitI_Click);
            // 
            // button_SetLimitU
            // 
            this.button_SetLimitU.Location = new System.Drawing.Point(178, 139);
            this.button_SetLimitU.Name = "button_SetLimitU";
            this.button_SetLimitU.Size = new System.Drawing.Size(70, 23);
            this.button_SetLimitU.TabIndex = 7;
            this.button_SetLimitU.Text = "Уст. U";
            this.button_SetLimitU.UseVisualStyleBackColor = true;
            this.button_SetLimitU.Click += new System.EventHandler(this.button_SetLimitU_Click);
            // 
            // label_LimitsI
            // 
            this.label_LimitsI.AutoSize = true;
            this.label_LimitsI.Location = new System.Drawing.Point(6, 170);
            this.label_LimitsI.Name = "label_LimitsI";
            this.label_LimitsI.Size = new System.Drawing.Size(0, 13);
            // 
            // FormControlPanel
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(260, 470);
            this.Controls.Add(this.groupBox_Limits);
            this.Controls.Add(this.groupBox_MeasureParam);
            this.Controls.Add(this.groupBox_DeviceInfo);
            this.Controls.Add(this.progressBar_Measure);
            this.Controls.Add(this.toolStrip);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CloseButtonVisible = false;
            this.Name = "FormControlPanel";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TabText = "Панель управления";
            this.Text = "Панель управления";
            this.EnabledChanged += new System.EventHandler(this.FormControlPanel_EnabledChanged);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.groupBox_DeviceInfo.ResumeLayout(false);
            this.groupBox_DeviceInfo.PerformLayout();
            this.groupBox_MeasureParam.ResumeLayout(false);
            this.groupBox_MeasureParam.PerformLayout();
            this.groupBox_Limits.ResumeLayout(false);
            this.groupBox_Limits.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip;
        public System.Windows.Forms.ToolStripSplitButton toolStripSplitButton_Exchange;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Start;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Stop;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_Forms;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AdditionalModes;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Calibrate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ServiceMode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ManagementF0;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ExchangeMonitor;
        public System.Windows.Forms.ProgressBar progressBar_Measure;
        public System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.GroupBox groupBox_DeviceInfo;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Label label_VersionValue;
        private System.Windows.Forms.Label label_Modification;
        private System.Windows.Forms.Label label_ModificationValue;
        private System.Windows.Forms.Label label_Window;
        private System.Windows.Forms.Label label_WindowValue;
        private System.Windows.Forms.GroupBox groupBox_MeasureParam;
        private System.Windows.Forms.Label label_ConType;
        private System.Windows.Forms.ComboBox comboBox_ConType;
        private System.Windows.Forms.Label label_MeasChannel;
        private System.Windows.Forms.ComboBox comboBox_MeasChannel;
        private System.Windows.Forms.Label label_Time;
        private System.Windows.Forms.NumericUpDown numericUpDown_Time;
        private System.Windows.Forms.CheckBox checkBox_AutoLimit;
        private System.Windows.Forms.GroupBox groupBox_Limits;
        private System.Windows.Forms.Label label_LimitI;
        private System.Windows.Forms.Label label_LimitU;
        private System.Windows.Forms.Label label_Phase1;
        private System.Windows.Forms.NumericUpDown numericUpDown_LimitI1;
        private System.Windows.Forms.NumericUpDown numericUpDown_LimitU1;
        private System.Windows.Forms.Label label_Overflow1;
        private System.Windows.Forms.Label label_Phase2;
        private System.Windows.Forms.NumericUpDown numericUpDown_LimitI2;
        private System.Windows.Forms.NumericUpDown numericUpDown_LimitU2;
        private System.Windows.Forms.Label label_Overflow2;
        private System.Windows.Forms.Label label_Phase3;
        private System.Windows.Forms.NumericUpDown numericUpDown_LimitI3;
        private System.Windows.Forms.NumericUpDown numericUpDown_LimitU3;
        private System.Windows.Forms.Label label_Overflow3;
        private System.Windows.Forms.CheckBox checkBox_LimitAll;
        private System.Windows.Forms.Button button_SetLimit;
        private System.Windows.Forms.Button button_SetLimitI;
        private System.Windows.Forms.Button button_SetLimitU;
        private System.Windows.Forms.Label label_LimitsI;
    }
}
