namespace CE603.Plugin
{
    partial class FormCalibrate
    {
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.panel_Left = new System.Windows.Forms.Panel();
            this.groupBox_Measure = new System.Windows.Forms.GroupBox();
            this.label_U1 = new System.Windows.Forms.Label();
            this.textBox_U1 = new System.Windows.Forms.TextBox();
            this.label_I1 = new System.Windows.Forms.Label();
            this.textBox_I1 = new System.Windows.Forms.TextBox();
            this.label_P1 = new System.Windows.Forms.Label();
            this.textBox_P1 = new System.Windows.Forms.TextBox();
            this.label_Cos1 = new System.Windows.Forms.Label();
            this.textBox_Cos1 = new System.Windows.Forms.TextBox();
            this.groupBox_Angle = new System.Windows.Forms.GroupBox();
            this.label_Mistake_05L = new System.Windows.Forms.Label();
            this.textBox_Mistake_05L = new System.Windows.Forms.TextBox();
            this.label_Mistake_10 = new System.Windows.Forms.Label();
            this.textBox_Mistake_10 = new System.Windows.Forms.TextBox();
            this.button_Calc_Angle = new System.Windows.Forms.Button();
            this.label_Angle1_UI1 = new System.Windows.Forms.Label();
            this.textBox_Angle1_UI1 = new System.Windows.Forms.TextBox();
            this.label_Angle1_UI2 = new System.Windows.Forms.Label();
            this.textBox_Angle1_UI2 = new System.Windows.Forms.TextBox();
            this.label_Angle1_UI3 = new System.Windows.Forms.Label();
            this.textBox_Angle1_UI3 = new System.Windows.Forms.TextBox();
            this.groupBox_Mistake = new System.Windows.Forms.GroupBox();
            this.label_Mistake_Input = new System.Windows.Forms.Label();
            this.comboBox_Mistake_Input = new System.Windows.Forms.ComboBox();
            this.label_Mistake_Reduct = new System.Windows.Forms.Label();
            this.textBox_Mistake_Reduct = new System.Windows.Forms.TextBox();
            this.label_Mistake_Time = new System.Windows.Forms.Label();
            this.numericUpDown_Mistake_Time = new System.Windows.Forms.NumericUpDown();
            this.button_Mistake_Start = new System.Windows.Forms.Button();
            this.textBox_Mistake_Value = new System.Windows.Forms.TextBox();
            this.groupBox_Coef = new System.Windows.Forms.GroupBox();
            this.dataGridView_AllCoef = new System.Windows.Forms.DataGridView();
            this.Column_Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_CoefButtons = new System.Windows.Forms.Panel();
            this.button_All_Read = new System.Windows.Forms.Button();
            this.button_All_Write = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Open = new System.Windows.Forms.Button();
            this.comboBox_Isp = new System.Windows.Forms.ComboBox();
            this.button_WriteIsp = new System.Windows.Forms.Button();
            this.statusStrip.SuspendLayout();
            this.panel_Left.SuspendLayout();
            this.groupBox_Measure.SuspendLayout();
            this.groupBox_Angle.SuspendLayout();
            this.groupBox_Mistake.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Mistake_Time)).BeginInit();
            this.groupBox_Coef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_AllCoef)).BeginInit();
            this.panel_CoefButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 498);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(640, 22);
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(200, 16);
            // 
            // panel_Left
            // 
            this.panel_Left.Controls.Add(this.groupBox_Measure);
            this.panel_Left.Controls.Add(this.groupBox_Angle);
            this.panel_Left.Controls.Add(this.groupBox_Mistake);
            this.panel_Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_Left.Location = new System.Drawing.Point(0, 0);
            this.panel_Left.Name = "panel_Left";
            this.panel_Left.Size = new System.Drawing.Size(300, 498);
            // 
            // groupBox_Measure
            // 
            this.groupBox_Measure.Controls.Add(this.label_U1);
            this.groupBox_Measure.Controls.Add(this.textBox_U1);
            this.groupBox_Measure.Controls.Add(this.label_I1);
            this.groupBox_Measure.Controls.Add(this.textBox_I1);
            this.groupBox_Measure.Controls.Add(this.label_P1);
            this.groupBox_Measure.Controls.Add(this.textBox_P1);
            this.groupBox_Measure.Controls.Add(this.label_Cos1);
            this.groupBox_Measure.Controls.Add(this.textBox_Cos1);
            this.groupBox_Measure.Location = new System.Drawing.Point(3, 3);
            this.groupBox_Measure.Name = "groupBox_Measure";
            this.groupBox_Measure.Size = new System.Drawing.Size(294, 75);
            this.groupBox_Measure.Text = "Измерение";
            // 
            // label_U1
            // 
            this.label_U1.AutoSize = true;
            this.label_U1.Location = new System.Drawing.Point(6, 22);
            this.label_U1.Name = "label_U1";
            this.label_U1.Text = "U1, В";
            // 
            // textBox_U1
            // 
            this.textBox_U1.Location = new System.Drawing.Point(55, 19);
            this.textBox_U1.Name = "textBox_U1";
            this.textBox_U1.ReadOnly = true;
            this.textBox_U1.Size = new System.Drawing.Size(80, 20);
            // 
            // label_I1
            // 
            this.label_I1.AutoSize = true;
            this.label_I1.Location = new System.Drawing.Point(150, 22);
            this.label_I1.Name = "label_I1";
            this.label_I1.Text = "I1, А";
            // 
            // textBox_I1
            // 
            this.textBox_I1.Location = new System.Drawing.Point(205, 19);
            this.textBox_I1.Name = "textBox_I1";
            this.textBox_I1.ReadOnly = true;
            this.textBox_I1.Size = new System.Drawing.Size(80, 20);
            // 
            // label_P1
            // 
            this.label_P1.AutoSize = true;
            this.label_P1.Location = new System.Drawing.Point(6, 48);
            this.label_P1.Name = "label_P1";
            this.label_P1.Text = "P1, Вт";
            // 
            // textBox_P1
            // 
            this.textBox_P1.Location = new System.Drawing.Point(55, 45);
            this.textBox_P1.Name = "textBox_P1";
            this.textBox_P1.ReadOnly = true;
            this.textBox_P1.Size = new System.Drawing.Size(80, 20);
            // 
            // label_Cos1
            // 
            this.label_Cos1.AutoSize = true;
            this.label_Cos1.Location = new System.Drawing.Point(150, 48);
            this.label_Cos1.Name = "label_Cos1";
            this.label_Cos1.Text = "cos φ1";
            // 
            // textBox_Cos1
            // 
            this.textBox_Cos1.Location = new System.Drawing.Point(205, 45);
            this.textBox_Cos1.Name = "textBox_Cos1";
            this.textBox_Cos1.ReadOnly = true;
            this.textBox_Cos1.Size = new System.Drawing.Size(80, 20);
            // 
            // groupBox_Angle
            // 
            this.groupBox_Angle.Controls.Add(this.label_Mistake_05L);
            this.groupBox_Angle.Controls.Add(this.textBox_Mistake_05L);
            this.groupBox_Angle.Controls.Add(this.label_Mistake_10);
            this.groupBox_Angle.Controls.Add(this.textBox_Mistake_10);
            this.groupBox_Angle.Controls.Add(this.button_Calc_Angle);
            this.groupBox_Angle.Controls.Add(this.label_Angle1_UI1);
            this.groupBox_Angle.Controls.Add(this.textBox_Angle1_UI1);
            this.groupBox_Angle.Controls.Add(this.label_Angle1_UI2);
            this.groupBox_Angle.Controls.Add(this.textBox_Angle1_UI2);
            this.groupBox_Angle.Controls.Add(this.label_Angle1_UI3);
            this.groupBox_Angle.Controls.Add(this.textBox_Angle1_UI3);
            this.groupBox_Angle.Location = new System.Drawing.Point(3, 84);
            this.groupBox_Angle.Name = "groupBox_Angle";
            this.groupBox_Angle.Size = new System.Drawing.Size(294, 130);
            this.groupBox_Angle.Text = "Расчет угла";
            // 
            // label_Mistake_05L
            // 
            this.label_Mistake_05L.AutoSize = true;
            this.label_Mistake_05L.Location = new System.Drawing.Point(6, 22);
            this.label_Mistake_05L.Name = "label_Mistake_05L";
            this.label_Mistake_05L.Text = "Погрешность при 0.5L, %";
            // 
            // textBox_Mistake_05L
            // 
            this.textBox_Mistake_05L.Location = new System.Drawing.Point(175, 19);
            this.textBox_Mistake_05L.Name = "textBox_Mistake_05L";
            this.textBox_Mistake_05L.Size = new System.Drawing.Size(110, 20);
            // 
            // label_Mistake_10
            // 
            this.label_Mistake_10.AutoSize = true;
            this.label_Mistake_10.Location = new System.Drawing.Point(6, 48);
            this.label_Mistake_10.Name = "label_Mistake_10";
            this.label_Mistake_10.Text = "Погрешность при 1.0, %";
            // 
            // textBox_Mistake_10
            // 
            this.textBox_Mistake_10.Location = new System.Drawing.Point(175, 45);
            this.textBox_Mistake_10.Name = "textBox_Mistake_10";
            this.textBox_Mistake_10.Size = new System.Drawing.Size(110, 20);
            // 
            // button_Calc_Angle
            // 
            this.button_Calc_Angle.Location = new System.Drawing.Point(175, 71);
            this.button_Calc_Angle.Name = "button_Calc_Angle";
            this.button_Calc_Angle.Size = new System.Drawing.Size(110, 23);
            this.button_Calc_Angle.Text = "Рассчитать";
            this.button_Calc_Angle.UseVisualStyleBackColor = true;
            this.button_Calc_Angle.Click += new System.EventHandler(this.button_Calc_Angle_Click);
            // 
            // label_Angle1_UI1
            // 
            this.label_Angle1_UI1.AutoSize = true;
            this.label_Angle1_UI1.Location = new System.Drawing.Point(6, 103);
            this.label_Angle1_UI1.Name = "label_Angle1_UI1";
            this.label_Angle1_UI1.Text = "UI1";
            // 
            // textBox_Angle1_UI1
            // 
            this.textBox_Angle1_UI1.Location = new System.Drawing.Point(30, 100);
            this.textBox_Angle1_UI1.Name = "textBox_Angle1_UI1";
            this.textBox_Angle1_UI1.Size = new System.Drawing.Size(60, 20);
            // 
            // label_Angle1_UI2
            // 
            this.label_Angle1_UI2.AutoSize = true;
            this.label_Angle1_UI2.Location = new System.Drawing.Point(100, 103);
            this.label_Angle1_UI2.Name = "label_Angle1_UI2";
            this.label_Angle1_UI2.Text = "UI2";
            // 
            // textBox_Angle1_UI2
            // 
            this.textBox_Angle1_UI2.Location = new System.Drawing.Point(124, 100);
            this.textBox_Angle1_UI2.Name = "textBox_Angle1_UI2";
            this.textBox_Angle1_UI2.Size = new System.Drawing.Size(60, 20);
            // 
            // label_Angle1_UI3
            // 
            this.label_Angle1_UI3.AutoSize = true;
            this.label_Angle1_UI3.Location = new System.Drawing.Point(194, 103);
            this.label_Angle1_UI3.Name = "label_Angle1_UI3";
            this.label_Angle1_UI3.Text = "UI3";
            // 
            // textBox_Angle1_UI3
            // 
            this.textBox_Angle1_UI3.Location = new System.Drawing.Point(218, 100);
            this.textBox_Angle1_UI3.Name = "textBox_Angle1_UI3";
            this.textBox_Angle1_UI3.Size = new System.Drawing.Size(67, 20);
            // 
            // groupBox_Mistake
            // 
            this.groupBox_Mistake.Controls.Add(this.label_Mistake_Input);
            this.groupBox_Mistake.Controls.Add(this.comboBox_Mistake_Input);
            this.groupBox_Mistake.Controls.Add(this.label_Mistake_Reduct);
            this.groupBox_Mistake.Controls.Add(this.textBox_Mistake_Reduct);
            this.groupBox_Mistake.Controls.Add(this.label_Mistake_Time);
            this.groupBox_Mistake.Controls.Add(this.numericUpDown_Mistake_Time);
            this.groupBox_Mistake.Controls.Add(this.button_Mistake_Start);
            this.groupBox_Mistake.Controls.Add(this.textBox_Mistake_Value);
            this.groupBox_Mistake.Location = new System.Drawing.Point(3, 220);
            this.groupBox_Mistake.Name = "groupBox_Mistake";
            this.groupBox_Mistake.Size = new System.Drawing.Size(294, 135);
            this.groupBox_Mistake.Text = "Погрешность";
            // 
            // label_Mistake_Input
            // 
            this.label_Mistake_Input.AutoSize = true;
            this.label_Mistake_Input.Location = new System.Drawing.Point(6, 22);
            this.label_Mistake_Input.Name = "label_Mistake_Input";
            this.label_Mistake_Input.Text = "Вход";
            // 
            // comboBox_Mistake_Input
            // 
            this.comboBox_Mistake_Input.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Mistake_Input.Items.AddRange(new object[] {
            "Вход 1",
            "Вход 2",
            "Вход 3",
            "Вход 4"});
            this.comboBox_Mistake_Input.Location = new System.Drawing.Point(175, 19);
            this.comboBox_Mistake_Input.Name = "comboBox_Mistake_Input";
            this.comboBox_Mistake_Input.Size = new System.Drawing.Size(110, 21);
            // 
            // label_Mistake_Reduct
            // 
            this.label_Mistake_Reduct.AutoSize = true;
            this.label_Mistake_Reduct.Location = new System.Drawing.Point(6, 49);
            this.label_Mistake_Reduct.Name = "label_Mistake_Reduct";
            this.label_Mistake_Reduct.Text = "Постоянная счетчика";
            // 
            // textBox_Mistake_Reduct
            // 
            this.textBox_Mistake_Reduct.Location = new System.Drawing.Point(175, 46);
            this.textBox_Mistake_Reduct.Name = "textBox_Mistake_Reduct";
            this.textBox_Mistake_Reduct.Size = new System.Drawing.Size(110, 20);
            // 
            // label_Mistake_Time
            // 
            this.label_Mistake_Time.AutoSize = true;
            this.label_Mistake_Time.Location = new System.Drawing.Point(6, 75);
            this.label_Mistake_Time.Name = "label_Mistake_Time";
            this.label_Mistake_Time.Text = "Время измерения, с";
            // 
            // numericUpDown_Mistake_Time
            // 
            this.numericUpDown_Mistake_Time.Location = new System.Drawing.Point(175, 72);
            this.numericUpDown_Mistake_Time.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDown_Mistake_Time.Name = "numericUpDown_Mistake_Time";
            this.numericUpDown_Mistake_Time.Size = new System.Drawing.Size(110, 20);
            this.numericUpDown_Mistake_Time.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // button_Mistake_Start
            // 
            this.button_Mistake_Start.Location = new System.Drawing.Point(6, 100);
            this.button_Mistake_Start.Name = "button_Mistake_Start";
            this.button_Mistake_Start.Size = new System.Drawing.Size(110, 23);
            this.button_Mistake_Start.Text = "Начать";
            this.button_Mistake_Start.UseVisualStyleBackColor = true;
            this.button_Mistake_Start.Click += new System.EventHandler(this.button_Mistake_Start_Click);
            // 
            // textBox_Mistake_Value
            // 
            this.textBox_Mistake_Value.Location = new System.Drawing.Point(175, 101);
            this.textBox_Mistake_Value.Name = "textBox_Mistake_Value";
            this.textBox_Mistake_Value.ReadOnly = true;
            this.textBox_Mistake_Value.Size = new System.Drawing.Size(110, 20);
            // 
            // groupBox_Coef
            // 
            this.groupBox_Coef.Controls.Add(this.dataGridView_AllCoef);
            this.groupBox_Coef.Controls.Add(this.panel_CoefButtons);
            this.groupBox_Coef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Coef.Location = new System.Drawing.Point(300, 0);
            this.groupBox_Coef.Name = "groupBox_Coef";
            this.groupBox_Coef.Size = new System.Drawing.Size(340, 498);
            this.groupBox_Coef.Text = "Коэффициенты";
            // 
            // dataGridView_AllCoef
            // 
            this.dataGridView_AllCoef.AllowUserToAddRows = false;
            this.dataGridView_AllCoef.AllowUserToDeleteRows = false;
            this.dataGridView_AllCoef.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_AllCoef.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Index,
            this.Column_Value});
            this.dataGridView_AllCoef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_AllCoef.Location = new System.Drawing.Point(3, 16);
            this.dataGridView_AllCoef.Name = "dataGridView_AllCoef";
            this.dataGridView_AllCoef.RowHeadersVisible = false;
            this.dataGridView_AllCoef.Size = new System.Drawing.Size(334, 421);
            // 
            // Column_Index
            // 
            this.Column_Index.HeaderText = "Индекс";
            this.Column_Index.Name = "Column_Index";
            this.Column_Index.ReadOnly = true;
            this.Column_Index.Width = 60;
            // 
            // Column_Value
            // 
            this.Column_Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Value.HeaderText = "Значение";
            this.Column_Value.Name = "Column_Value";
            // 
            // panel_CoefButtons
            // 
            this.panel_CoefButtons.Controls.Add(this.button_All_Read);
            this.panel_CoefButtons.Controls.Add(this.button_All_Write);
            this.panel_CoefButtons.Controls.Add(this.button_Save);
            this.panel_CoefButtons.Controls.Add(this.button_Open);
            this.panel_CoefButtons.Controls.Add(this.comboBox_Isp);
            this.panel_CoefButtons.Controls.Add(this.button_WriteIsp);
            this.panel_CoefButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_CoefButtons.Location = new System.Drawing.Point(3, 437);
            this.panel_CoefButtons.Name = "panel_CoefButtons";
            this.panel_CoefButtons.Size = new System.Drawing.Size(334, 58);
            // 
            // button_All_Read
            // 
            this.button_All_Read.Location = new System.Drawing.Point(3, 3);
            this.button_All_Read.Name = "button_All_Read";
            this.button_All_Read.Size = new System.Drawing.Size(105, 23);
            this.button_All_Read.Text = "Считать все";
            this.button_All_Read.UseVisualStyleBackColor = true;
            this.button_All_Read.Click += new System.EventHandler(this.button_All_Read_Click);
            // 
            // button_All_Write
            // 
            this.button_All_Write.Location = new System.Drawing.Point(114, 3);
            this.button_All_Write.Name = "button_All_Write";
            this.button_All_Write.Size = new System.Drawing.Size(105, 23);
            this.button_All_Write.Text = "Записать все";
            this.button_All_Write.UseVisualStyleBackColor = true;
            this.button_All_Write.Click += new System.EventHandler(this.button_All_Write_Click);
            // 
            // button_Save
            // 
            this.button_Save.Location = new System.Drawing.Point(225, 3);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(105, 23);
            this.button_Save.Text = "Сохранить";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_Open
            // 
            this.button_Open.Location = new System.Drawing.Point(3, 32);
            this.button_Open.Name = "button_Open";
            this.button_Open.Size = new System.Drawing.Size(105, 23);
            this.button_Open.Text = "Открыть";
            this.button_Open.UseVisualStyleBackColor = true;
            this.button_Open.Click += new System.EventHandler(this.button_Open_Click);
            // 
            // comboBox_Isp
            // 
            this.comboBox_Isp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Isp.Items.AddRange(new object[] {
            "Исполнение 0",
            "Исполнение 1",
            "Исполнение 2",
            "Исполнение 3"});
            this.comboBox_Isp.Location = new System.Drawing.Point(114, 33);
            this.comboBox_Isp.Name = "comboBox_Isp";
            this.comboBox_Isp.Size = new System.Drawing.Size(105, 21);
            // 
            // button_WriteIsp
            // 
            this.button_WriteIsp.Location = new System.Drawing.Point(225, 32);
            this.button_WriteIsp.Name = "button_WriteIsp";
            this.button_WriteIsp.Size = new System.Drawing.Size(105, 23);
            this.button_WriteIsp.Text = "Записать исп.";
            this.button_WriteIsp.UseVisualStyleBackColor = true;
            this.button_WriteIsp.Click += new System.EventHandler(this.button_WriteIsp_Click);
            // 
            // FormCalibrate
            // 
            this.ClientSize = new System.Drawing.Size(640, 520);
            this.Controls.Add(this.groupBox_Coef);
            this.Controls.Add(this.panel_Left);
            this.Controls.Add(this.statusStrip);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCalibrate";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TabText = "Калибровка";
            this.Text = "Калибровка";
            this.ToolTipText = "Калибровка";
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel_Left.ResumeLayout(false);
            this.groupBox_Measure.ResumeLayout(false);
            this.groupBox_Measure.PerformLayout();
            this.groupBox_Angle.ResumeLayout(false);
            this.groupBox_Angle.PerformLayout();
            this.groupBox_Mistake.ResumeLayout(false);
            this.groupBox_Mistake.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Mistake_Time)).EndInit();
            this.groupBox_Coef.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_AllCoef)).EndInit();
            this.panel_CoefButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.Panel panel_Left;
        private System.Windows.Forms.GroupBox groupBox_Measure;
        private System.Windows.Forms.Label label_U1;
        private System.Windows.Forms.TextBox textBox_U1;
        private System.Windows.Forms.Label label_I1;
        private System.Windows.Forms.TextBox textBox_I1;
        private System.Windows.Forms.Label label_P1;
        private System.Windows.Forms.TextBox textBox_P1;
        private System.Windows.Forms.Label label_Cos1;
        private System.Windows.Forms.TextBox textBox_Cos1;
        private System.Windows.Forms.GroupBox groupBox_Angle;
        private System.Windows.Forms.Label label_Mistake_05L;
        private System.Windows.Forms.TextBox textBox_Mistake_05L;
        private System.Windows.Forms.Label label_Mistake_10;
        private System.Windows.Forms.TextBox textBox_Mistake_10;
        private System.Windows.Forms.Button button_Calc_Angle;
        private System.Windows.Forms.Label label_Angle1_UI1;
        private System.Windows.Forms.TextBox textBox_Angle1_UI1;
        private System.Windows.Forms.Label label_Angle1_UI2;
        private System.Windows.Forms.TextBox textBox_Angle1_UI2;
        private System.Windows.Forms.Label label_Angle1_UI3;
        private System.Windows.Forms.TextBox textBox_Angle1_UI3;
        private System.Windows.Forms.GroupBox groupBox_Mistake;
        private System.Windows.Forms.Label label_Mistake_Input;
        public System.Windows.Forms.ComboBox comboBox_Mistake_Input;
        private System.Windows.Forms.Label label_Mistake_Reduct;
        public System.Windows.Forms.TextBox textBox_Mistake_Reduct;
        private System.Windows.Forms.Label label_Mistake_Time;
        public System.Windows.Forms.NumericUpDown numericUpDown_Mistake_Time;
        private System.Windows.Forms.Button button_Mistake_Start;
        private System.Windows.Forms.TextBox textBox_Mistake_Value;
        private System.Windows.Forms.GroupBox groupBox_Coef;
        private System.Windows.Forms.DataGridView dataGridView_AllCoef;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Index;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Value;
        private System.Windows.Forms.Panel panel_CoefButtons;
        private System.Windows.Forms.Button button_All_Read;
        private System.Windows.Forms.Button button_All_Write;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Open;
        private System.Windows.Forms.ComboBox comboBox_Isp;
        private System.Windows.Forms.Button button_WriteIsp;
    }
}
