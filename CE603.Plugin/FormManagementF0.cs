using CE603.HAL;
using CE603_Plugin.Defines;
using WeifenLuo.WinFormsUI.Docking;
using System;
using System.Windows.Forms;

namespace CE603.Plugin
{
    /// <summary>
    /// Управление частотным выходом F0: таблица постоянных (строка - индекс постоянной,
    /// столбец - предел), их чтение, запись и выбор, калибровка частоты
    /// </summary>
    public partial class FormManagementF0 : DockContent
    {
        private DeviceDriver deviceDriver;

        public FormManagementF0(DeviceDriver driver)
        {
            InitializeComponent();
            this.deviceDriver = driver;

            for (int i = 0; i < 8; i++)
            {
                dataGridView_Reduct.Rows.Add(new object[] { i });
            }
            ViewF0freq();
        }

        /// <summary>
        /// Вывод частоты, индекса параметра и постоянной выхода F0
        /// </summary>
        public void ViewF0freq()
        {
            textBox_F0freq.Text = deviceDriver.gstDeviceParams.Frequency_F0.ToString();
            textBox_ParamIndexF0.Text = deviceDriver.gstDeviceParams.ParamIndex_F0.ToString();
            textBox_ReductF0.Text = deviceDriver.gstDeviceParams.Reduct_F0.ToString();
        }

        /// <summary>
        /// Вывод принятой постоянной в ячейку запрошенных индекса и предела
        /// </summary>
        public void AddReductToCell()
        {
            // Ответ CNST не содержит индекса и предела, они берутся из последней переданной
            // команды KR[iill] или KW[iill...], как у ответа COEF
            string tx = deviceDriver.gstExchangeParams.sTxString;
            if (tx == null || !(tx.StartsWith(Prefix.cmd_READ_REDUCT + Prefix.BEGIN) || tx.StartsWith(Prefix.cmd_WRITE_REDUCT + Prefix.BEGIN))) return;

            int index = Convert.ToInt32(tx.Substring(3, 2), 16);
            int limit = Convert.ToInt32(tx.Substring(5, 2), 16);
            if (index < dataGridView_Reduct.Rows.Count && limit + 1 < dataGridView_Reduct.Columns.Count)
            {
                dataGridView_Reduct.Rows[index].Cells[limit + 1].Value = deviceDriver.gstDeviceParams.reduct;
            }
        }

        /// <summary>
        /// Индекс постоянной и предел текущей ячейки; false, если выбран столбец индекса
        /// </summary>
        private bool GetCurrentCell(out int index, out int limit)
        {
            DataGridViewCell cell = dataGridView_Reduct.CurrentCell;
            index = cell == null ? -1 : cell.RowIndex;
            limit = cell == null ? -1 : cell.ColumnIndex - 1;
            return limit >= 0;
        }

        private void button_Read_Click(object sender, EventArgs e)
        {
            int index, limit;
            if (GetCurrentCell(out index, out limit))
                deviceDriver.ReadReduct(index, limit);
        }

        private void button_Write_Click(object sender, EventArgs e)
        {
            int index, limit;
            if (GetCurrentCell(out index, out limit))
                deviceDriver.WriteReduct(index, limit, Convert.ToDouble(dataGridView_Reduct.CurrentCell.Value));
        }

        private void button_Select_Click(object sender, EventArgs e)
        {
            if (dataGridView_Reduct.CurrentCell != null)
                deviceDriver.SetReduct(dataGridView_Reduct.CurrentCell.RowIndex);
        }

        private void button_CalibFreq_Click(object sender, EventArgs e)
        {
            deviceDriver.SetCalibFreq();
        }
    }
}
