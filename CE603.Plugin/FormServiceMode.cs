using CE603.HAL;
using WeifenLuo.WinFormsUI.Docking;
using SE600_StructsAccess;
using System;
using System.Windows.Forms;

namespace CE603.Plugin
{
    /// <summary>
    /// Сервисный режим: таблица коэффициентов прибора, коррекция выбранной гармоники,
    /// дополнительные знаки после запятой и тестовая передача символа в порт
    /// </summary>
    public partial class FormServiceMode : DockContent
    {
        private DeviceDriver deviceDriver;

        public FormServiceMode(DeviceDriver driver)
        {
            InitializeComponent();
            this.deviceDriver = driver;

            // Одна строка на каждое поле таблицы коэффициентов, номер строки = индекс
            for (int i = 0; i < SE603FramField.ucSizeOfFramData(); i++)
            {
                dataGridView_CalibCoef.Rows.Add(i, null);
            }
            // Порядок каналов в списке совпадает с DeviceMeasureChannel
            comboBox_SelectChannel.SelectedIndex = 0;
        }

        /// <summary>
        /// Количество дополнительных знаков после запятой, передаваемое хосту
        /// </summary>
        public int countAddDigitAfterPoint
        {
            get { return (int)numericUpDown_CountAddDigit.Value; }
            // значение из настроек приводится к пределам поля ввода
            set { numericUpDown_CountAddDigit.Value = Math.Max(numericUpDown_CountAddDigit.Minimum, Math.Min(numericUpDown_CountAddDigit.Maximum, value)); }
        }

        /// <summary>
        /// Вывод считанного коэффициента в строку таблицы
        /// </summary>
        public void ViewCalibCoef(int index, double value)
        {
            if (index < dataGridView_CalibCoef.Rows.Count)
            {
                dataGridView_CalibCoef.Rows[index].Cells["Column_Value"].Value = value;
            }
        }

        /// <summary>
        /// Считать все коэффициенты прибора
        /// </summary>
        private void button_ReadCoef_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < SE603FramField.ucSizeOfFramData(); i++)
            {
                deviceDriver.ReadCalibrate(i);
            }
        }
    }
}
