namespace CE603.Plugin
{
    partial class FormManagementF0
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
            this.label_F0freq = new System.Windows.Forms.Label();
            this.textBox_F0freq = new System.Windows.Forms.TextBox();
            this.label_ParamIndexF0 = new System.Windows.Forms.Label();
            this.textBox_ParamIndexF0 = new System.Windows.Forms.TextBox();
            this.label_ReductF0 = new System.Windows.Forms.Label();
            this.textBox_ReductF0 = new System.Windows.Forms.TextBox();
            this.button_Read = new System.Windows.Forms.Button();
            this.button_Write = new System.Windows.Forms.Button();
            this.button_Select = new System.Windows.Forms.Button();
            this.button_CalibFreq = new System.Windows.Forms.Button();
            this.dataGridView_Reduct = new System.Windows.Forms.DataGridView();
            this.Column_Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Limit0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Limit1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Limit2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Limit3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Limit4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Limit5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Reduct)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_F0freq);
            this.panel_Top.Controls.Add(this.textBox_F0freq);
            this.panel_Top.Controls.Add(this.label_ParamIndexF0);
            this.panel_Top.Controls.Add(this.textBox_ParamIndexF0);
            this.panel_Top.Controls.Add(this.label_ReductF0);
            this.panel_Top.Controls.Add(this.textBox_ReductF0);
            this.panel_Top.Controls.Add(this.button_Read);
            this.panel_Top.Controls.Add(this.button_Write);
            this.panel_Top.Controls.Add(this.button_Select);
            this.panel_Top.Controls.Add(this.button_CalibFreq);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(500, 90);
            // 
            // label_F0freq
            // 
            this.label_F0freq.AutoSize = true;
            this.label_F0freq.Location = new System.Drawing.Point(6, 9);
            this.label_F0freq.Name = "label_F0freq";
            this.label_F0freq.Text = "Частота F0, Гц";
            // 
            // textBox_F0freq
            // 
            this.textBox_F0freq.Location = new System.Drawing.Point(6, 25);
            this.textBox_F0freq.Name = "textBox_F0freq";
            this.textBox_F0freq.ReadOnly = true;
            this.textBox_F0freq.Size = new System.Drawing.Size(140, 20);
            // 
            // label_ParamIndexF0
            // 
            this.label_ParamIndexF0.AutoSize = true;
            this.label_ParamIndexF0.Location = new System.Drawing.Point(156, 9);
            this.label_ParamIndexF0.Name = "label_ParamIndexF0";
            this.label_ParamIndexF0.Text = "Индекс параметра";
            // 
            // textBox_ParamIndexF0
            // 
            this.textBox_ParamIndexF0.Location = new System.Drawing.Point(156, 25);
            this.textBox_ParamIndexF0.Name = "textBox_ParamIndexF0";
            this.textBox_ParamIndexF0.ReadOnly = true;
            this.textBox_ParamIndexF0.Size = new System.Drawing.Size(140, 20);
            // 
            // label_ReductF0
            // 
            this.label_ReductF0.AutoSize = true;
            this.label_ReductF0.Location = new System.Drawing.Point(306, 9);
            this.label_ReductF0.Name = "label_ReductF0";
            this.label_ReductF0.Text = "Постоянная F0";
            // 
            // textBox_ReductF0
            // 
            this.textBox_ReductF0.Location = new System.Drawing.Point(306, 25);
            this.textBox_ReductF0.Name = "textBox_ReductF0";
            this.textBox_ReductF0.ReadOnly = true;
            this.textBox_ReductF0.Size = new System.Drawing.Size(140, 20);
            // 
            // button_Read
            // 
            this.button_Read.Location = new System.Drawing.Point(6, 57);
            this.button_Read.Name = "button_Read";
            this.button_Read.Size = new System.Drawing.Size(95, 23);
            this.button_Read.Text = "Считать";
            this.button_Read.UseVisualStyleBackColor = true;
            this.button_Read.Click += new System.EventHandler(this.button_Read_Click);
            // 
            // button_Write
            // 
            this.button_Write.Location = new System.Drawing.Point(105, 57);
            this.button_Write.Name = "button_Write";
            this.button_Write.Size = new System.Drawing.Size(95, 23);
            this.button_Write.Text = "Записать";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // button_Select
            // 
            this.button_Select.Location = new System.Drawing.Point(204, 57);
            this.button_Select.Name = "button_Select";
            this.button_Select.Size = new System.Drawing.Size(95, 23);
            this.button_Select.Text = "Выбрать";
            this.button_Select.UseVisualStyleBackColor = true;
            this.button_Select.Click += new System.EventHandler(this.button_Select_Click);
            // 
            // button_CalibFreq
            // 
            this.button_CalibFreq.Location = new System.Drawing.Point(303, 57);
            this.button_CalibFreq.Name = "button_CalibFreq";
            this.button_CalibFreq.Size = new System.Drawing.Size(150, 23);
            this.button_CalibFreq.Text = "Калибровка частоты";
            this.button_CalibFreq.UseVisualStyleBackColor = true;
            this.button_CalibFreq.Click += new System.EventHandler(this.button_CalibFreq_Click);
            // 
            // dataGridView_Reduct
            // 
            this.dataGridView_Reduct.AllowUserToAddRows = false;
            this.dataGridView_Reduct.AllowUserToDeleteRows = false;
            this.dataGridView_Reduct.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Reduct.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Index,
            this.Column_Limit0,
            this.Column_Limit1,
            this.Column_Limit2,
            this.Column_Limit3,
            this.Column_Limit4,
            this.Column_Limit5});
            this.dataGridView_Reduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Reduct.Location = new System.Drawing.Point(0, 90);
            this.dataGridView_Reduct.Name = "dataGridView_Reduct";
            this.dataGridView_Reduct.RowHeadersVisible = false;
            this.dataGridView_Reduct.Size = new System.Drawing.Size(500, 250);
            // 
            // Column_Index
            // 
            this.Column_Index.HeaderText = "Индекс";
            this.Column_Index.Name = "Column_Index";
            this.Column_Index.ReadOnly = true;
            this.Column_Index.Width = 60;
            // 
            // Column_Limit0
            // 
            this.Column_Limit0.HeaderText = "Предел 0";
            this.Column_Limit0.Name = "Column_Limit0";
            this.Column_Limit0.Width = 70;
            // 
            // Column_Limit1
            // 
            this.Column_Limit1.HeaderText = "Предел 1";
            this.Column_Limit1.Name = "Column_Limit1";
            this.Column_Limit1.Width = 70;
            // 
            // Column_Limit2
            // 
            this.Column_Limit2.HeaderText = "Предел 2";
            this.Column_Limit2.Name = "Column_Limit2";
            this.Column_Limit2.Width = 70;
            // 
            // Column_Limit3
            // 
            this.Column_Limit3.HeaderText = "Предел 3";
            this.Column_Limit3.Name = "Column_Limit3";
            this.Column_Limit3.Width = 70;
            // 
            // Column_Limit4
            // 
            this.Column_Limit4.HeaderText = "Предел 4";
            this.Column_Limit4.Name = "Column_Limit4";
            this.Column_Limit4.Width = 70;
            // 
            // Column_Limit5
            // 
            this.Column_Limit5.HeaderText = "Предел 5";
            this.Column_Limit5.Name = "Column_Limit5";
            this.Column_Limit5.Width = 70;
            // 
            // FormManagementF0
            // 
            this.ClientSize = new System.Drawing.Size(500, 340);
            this.Controls.Add(this.dataGridView_Reduct);
            this.Controls.Add(this.panel_Top);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormManagementF0";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TabText = "Управление F0";
            this.Text = "Управление F0";
            this.ToolTipText = "Управление F0";
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Reduct)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Label label_F0freq;
        private System.Windows.Forms.TextBox textBox_F0freq;
        private System.Windows.Forms.Label label_ParamIndexF0;
        private System.Windows.Forms.TextBox textBox_ParamIndexF0;
        private System.Windows.Forms.Label label_ReductF0;
        private System.Windows.Forms.TextBox textBox_ReductF0;
        private System.Windows.Forms.Button button_Read;
        private System.Windows.Forms.Button button_Write;
        private System.Windows.Forms.Button button_Select;
        private System.Windows.Forms.Button button_CalibFreq;
        private System.Windows.Forms.DataGridView dataGridView_Reduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Index;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Limit0;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Limit1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Limit2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Limit3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Limit4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Limit5;
    }
}
