namespace CE603.Plugin
{
    partial class FormServiceMode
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel_Top = new System.Windows.Forms.Panel();
            this.label_CountAddDigit = new System.Windows.Forms.Label();
            this.numericUpDown_CountAddDigit = new System.Windows.Forms.NumericUpDown();
            this.checkBox_WritePortChar = new System.Windows.Forms.CheckBox();
            this.label_SelectChannel = new System.Windows.Forms.Label();
            this.comboBox_SelectChannel = new System.Windows.Forms.ComboBox();
            this.label_SelectHarmonNum = new System.Windows.Forms.Label();
            this.numericUpDown_SelectHarmonNum = new System.Windows.Forms.NumericUpDown();
            this.label_Coef = new System.Windows.Forms.Label();
            this.textBox_Coef = new System.Windows.Forms.TextBox();
            this.label_Harmon = new System.Windows.Forms.Label();
            this.textBox_Harmon = new System.Windows.Forms.TextBox();
            this.button_ReadCoef = new System.Windows.Forms.Button();
            this.dataGridView_CalibCoef = new System.Windows.Forms.DataGridView();
            this.Column_Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountAddDigit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SelectHarmonNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CalibCoef)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_CountAddDigit);
            this.panel_Top.Controls.Add(this.numericUpDown_CountAddDigit);
            this.panel_Top.Controls.Add(this.checkBox_WritePortChar);
            this.panel_Top.Controls.Add(this.label_SelectChannel);
            this.panel_Top.Controls.Add(this.comboBox_SelectChannel);
            this.panel_Top.Controls.Add(this.label_SelectHarmonNum);
            this.panel_Top.Controls.Add(this.numericUpDown_SelectHarmonNum);
            this.panel_Top.Controls.Add(this.label_Coef);
            this.panel_Top.Controls.Add(this.textBox_Coef);
            this.panel_Top.Controls.Add(this.label_Harmon);
            this.panel_Top.Controls.Add(this.textBox_Harmon);
            this.panel_Top.Controls.Add(this.button_ReadCoef);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(420, 120);
            // 
            // label_CountAddDigit
            // 
            this.label_CountAddDigit.AutoSize = true;
            this.label_CountAddDigit.Location = new System.Drawing.Point(6, 9);
            this.label_CountAddDigit.Name = "label_CountAddDigit";
            this.label_CountAddDigit.Text = "Доп. знаков после запятой";
            // 
            // numericUpDown_CountAddDigit
            // 
            this.numericUpDown_CountAddDigit.Location = new System.Drawing.Point(170, 6);
            this.numericUpDown_CountAddDigit.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericUpDown_CountAddDigit.Name = "numericUpDown_CountAddDigit";
            this.numericUpDown_CountAddDigit.Size = new System.Drawing.Size(50, 20);
            // 
            // checkBox_WritePortChar
            // 
            this.checkBox_WritePortChar.AutoSize = true;
            this.checkBox_WritePortChar.Location = new System.Drawing.Point(235, 8);
            this.checkBox_WritePortChar.Name = "checkBox_WritePortChar";
            this.checkBox_WritePortChar.Text = "Передавать в порт \'U\'";
            this.checkBox_WritePortChar.UseVisualStyleBackColor = true;
            // 
            // label_SelectChannel
            // 
            this.label_SelectChannel.AutoSize = true;
            this.label_SelectChannel.Location = new System.Drawing.Point(6, 38);
            this.label_SelectChannel.Name = "label_SelectChannel";
            this.label_SelectChannel.Text = "Канал";
            // 
            // comboBox_SelectChannel
            // 
            this.comboBox_SelectChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SelectChannel.Items.AddRange(new object[] {
            "U1",
            "U2",
            "U3",
            "I1",
            "I2",
            "I3"});
            this.comboBox_SelectChannel.Location = new System.Drawing.Point(90, 35);
            this.comboBox_SelectChannel.Name = "comboBox_SelectChannel";
            this.comboBox_SelectChannel.Size = new System.Drawing.Size(70, 21);
            // 
            // label_SelectHarmonNum
            // 
            this.label_SelectHarmonNum.AutoSize = true;
            this.label_SelectHarmonNum.Location = new System.Drawing.Point(175, 38);
            this.label_SelectHarmonNum.Name = "label_SelectHarmonNum";
            this.label_SelectHarmonNum.Text = "Номер гармоники";
            // 
            // numericUpDown_SelectHarmonNum
            // 
            this.numericUpDown_SelectHarmonNum.Location = new System.Drawing.Point(290, 35);
            this.numericUpDown_SelectHarmonNum.Maximum = new decimal(new int[] {
            39,
            0,
            0,
            0});
            this.numericUpDown_SelectHarmonNum.Name = "numericUpDown_SelectHarmonNum";
            this.numericUpDown_SelectHarmonNum.Size = new System.Drawing.Size(50, 20);
            // 
            // label_Coef
            // 
            this.label_Coef.AutoSize = true;
            this.label_Coef.Location = new System.Drawing.Point(6, 66);
            this.label_Coef.Name = "label_Coef";
            this.label_Coef.Text = "Коэффициент";
            // 
            // textBox_Coef
            // 
            this.textBox_Coef.Location = new System.Drawing.Point(90, 63);
            this.textBox_Coef.Name = "textBox_Coef";
            this.textBox_Coef.ReadOnly = true;
            this.textBox_Coef.Size = new System.Drawing.Size(80, 20);
            // 
            // label_Harmon
            // 
            this.label_Harmon.AutoSize = true;
            this.label_Harmon.Location = new System.Drawing.Point(175, 66);
            this.label_Harmon.Name = "label_Harmon";
            this.label_Harmon.Text = "Без коррекции";
            // 
            // textBox_Harmon
            // 
            this.textBox_Harmon.Location = new System.Drawing.Point(290, 63);
            this.textBox_Harmon.Name = "textBox_Harmon";
            this.textBox_Harmon.ReadOnly = true;
            this.textBox_Harmon.Size = new System.Drawing.Size(120, 20);
            // 
            // button_ReadCoef
            // 
            this.button_ReadCoef.Location = new System.Drawing.Point(6, 91);
            this.button_ReadCoef.Name = "button_ReadCoef";
            this.button_ReadCoef.Size = new System.Drawing.Size(164, 23);
            this.button_ReadCoef.Text = "Считать коэффициенты";
            this.button_ReadCoef.UseVisualStyleBackColor = true;
            this.button_ReadCoef.Click += new System.EventHandler(this.button_ReadCoef_Click);
            // 
            // dataGridView_CalibCoef
            // 
            this.dataGridView_CalibCoef.AllowUserToAddRows = false;
            this.dataGridView_CalibCoef.AllowUserToDeleteRows = false;
            this.dataGridView_CalibCoef.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_CalibCoef.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Index,
            this.Column_Value});
            this.dataGridView_CalibCoef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_CalibCoef.Location = new System.Drawing.Point(0, 120);
            this.dataGridView_CalibCoef.Name = "dataGridView_CalibCoef";
            this.dataGridView_CalibCoef.ReadOnly = true;
            this.dataGridView_CalibCoef.RowHeadersVisible = false;
            this.dataGridView_CalibCoef.Size = new System.Drawing.Size(420, 360);
            // 
            // Column_Index
            // 
            this.Column_Index.HeaderText = "Индекс";
            this.Column_Index.Name = "Column_Index";
            this.Column_Index.Width = 60;
            // 
            // Column_Value
            // 
            this.Column_Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Value.HeaderText = "Значение";
            this.Column_Value.Name = "Column_Value";
            // 
            // FormServiceMode
            // 
            this.ClientSize = new System.Drawing.Size(420, 480);
            this.Controls.Add(this.dataGridView_CalibCoef);
            this.Controls.Add(this.panel_Top);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormServiceMode";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TabText = "Сервисный режим";
            this.Text = "Сервисный режим";
            this.ToolTipText = "Сервисный режим";
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountAddDigit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SelectHarmonNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CalibCoef)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Label label_CountAddDigit;
        public System.Windows.Forms.NumericUpDown numericUpDown_CountAddDigit;
        public System.Windows.Forms.CheckBox checkBox_WritePortChar;
        private System.Windows.Forms.Label label_SelectChannel;
        public System.Windows.Forms.ComboBox comboBox_SelectChannel;
        private System.Windows.Forms.Label label_SelectHarmonNum;
        public System.Windows.Forms.NumericUpDown numericUpDown_SelectHarmonNum;
        private System.Windows.Forms.Label label_Coef;
        public System.Windows.Forms.TextBox textBox_Coef;
        private System.Windows.Forms.Label label_Harmon;
        public System.Windows.Forms.TextBox textBox_Harmon;
        private System.Windows.Forms.Button button_ReadCoef;
        private System.Windows.Forms.DataGridView dataGridView_CalibCoef;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Index;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Value;
    }
}
