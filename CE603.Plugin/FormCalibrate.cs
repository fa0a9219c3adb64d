/*
 * Shows a docked calibration panel for the instrument, built around a grid with one row per
 * calibration coefficient. Coefficients are read from the device, shown through ViewCalibCoef,
 * edited in the grid, written back, and saved to or loaded from an INI file. Every device call
 * goes through the shared DeviceDriver, and its parameters also decide which actions are allowed.
 * Live first-phase readings arrive through ViewMeasure and error results through ViewMistake. The
 * start/stop toggle for error measurement reports its state through the callback given to the
 * constructor.
 */
using CE603.HAL;
using CE60x.Defines;
using WeifenLuo.WinFormsUI.Docking;
using SE600_StructsAccess;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace CE603.Plugin
{
    public partial class FormCalibrate : DockContent
    {
        /// <summary>
        /// Shared driver; its gstDeviceParams supply the connection type, measure channel and
        /// modification that gate and route every action below.
        /// </summary>
        private DeviceDriver deviceDriver;
        /// <summary>
        /// Stored only so the start/stop handler can report the measurement state back to its
        /// owner.
        /// </summary>
        private SetCalibrateAngle setCalibrateAngle;

        /// <summary>
        /// driver - драйвер прибора, setCalibrateAngle вызывается с true при старте
        /// измерения погрешности и с false при его остановке
        /// </summary>
        public FormCalibrate(DeviceDriver driver, SetCalibrateAngle setCalibrateAngle)
        {
            InitializeComponent();
            this.deviceDriver = driver;
            this.setCalibrateAngle = setCalibrateAngle;

            // Одна строка на каждое поле таблицы коэффициентов, номер строки = индекс
            for (int i = 0; i < SE603FramField.ucSizeOfFramData(); i++)
            {
                dataGridView_AllCoef.Rows.Add(i, null);
            }
            comboBox_Mistake_Input.SelectedIndex = 0;
            // The device modification doubles as the list index, and any modification at or beyond
            // the item count falls back to item 0.
            comboBox_Isp.SelectedIndex = deviceDriver.gstDeviceParams.deviceModification < comboBox_Isp.Items.Count ? deviceDriver.gstDeviceParams.deviceModification : 0;
        }

        /// <summary>
        /// Вывод мгновенных значений первой фазы
        /// </summary>
        public void ViewMeasure(ref DeviceMeasureResult dmr)
        {
            double p = dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_P1];
            double s = dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_S1];
            textBox_U1.Text = dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_U1].ToString("F3");
            textBox_I1.Text = dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_I1].ToString("F4");
            textBox_P1.Text = p.ToString("F3");
            // Cos φ is derived as P / S, and a zero apparent power shows 0 instead of dividing by
            // zero; for example P = 50 and S = 100 show 0.5000.
            textBox_Cos1.Text = (s != 0 ? p / s : 0).ToString("F4");
        }

        /// <summary>
        /// Вывод считанного коэффициента в строку таблицы
        /// </summary>
        public void ViewCalibCoef(int index, double value)
        {
            // An index with no matching row is dropped, but the progress bar still advances for
            // it.
            if (index < dataGridView_AllCoef.Rows.Count)
            {
                dataGridView_AllCoef.Rows[index].Cells["Column_Value"].Value = value;
            }
            // Capping at Maximum keeps the increment from raising the out-of-range exception a
            // ProgressBar throws when Value exceeds Maximum.
            if (toolStripProgressBar.Value < toolStripProgressBar.Maximum)
            {
                toolStripProgressBar.Value++;
            }
        }

        /// <summary>
        /// Считать все коэффициенты
        /// </summary>
        private void button_All_Read_Click(object sender, EventArgs e)
        {
            toolStripProgressBar.Value = 0;
            // Maximum is set to the coefficient count before the requests go out, so each
            // ViewCalibCoef call adds one step and N shown values fill the bar.
            toolStripProgressBar.Maximum = SE603FramField.ucSizeOfFramData();
            for (int i = 0; i < SE603FramField.ucSizeOfFramData(); i++)
            {
                deviceDriver.ReadCalibrate(i);
            }
        }

        /// <summary>
        /// Расчет угла калибровки
        /// </summary>
        private void button_Calc_Angle_Click(object sender, EventArgs e)
        {
            //Можно расчитывать только в однофазном подключении
            if (deviceDriver.gstDeviceParams.connectionType == ConnectionType.conType_1p2w)
            {
                try
                {
                    double mistake05L = Convert.ToDouble(textBox_Mistake_05L.Text);
                    double mistake10 = Convert.ToDouble(textBox_Mistake_10.Text);
                    // Omega is 0.5 when both errors are equal, which gives acos = 60° and a zero
                    // angle. If mistake05L − mistake10 = 10, Omega = 0.45, acos ≈ 63.26° and the angle ≈ 3.26°.
                    double Omega = 0.5 - (mistake05L - mistake10) / 200;
                    // Math.Acos returns NaN outside [−1, 1], so the formula above only gives an
                    // angle when mistake05L − mistake10 lies between −100 and 300.
                    if (Math.Abs(Omega) <= 1)
                    {
                        double angle = (Math.Acos(Omega) * (180 / Math.PI)) - 60;
                        // The angle goes only into the box for the active channel, and any other
                        // channel value leaves all three boxes unchanged.
                        switch (deviceDriver.gstDeviceParams.measureChannel)
                        {
                            //Канал 1
                            case DeviceMeasureChannel.channel_U1:
                            case DeviceMeasureChannel.channel_I1:
                                textBox_Angle1_UI1.Text = angle.ToString();
                                break;
                            //Канал 2
                            case DeviceMeasureChannel.channel_U2:
                            case DeviceMeasureChannel.channel_I2:
                                textBox_Angle1_UI2.Text = angle.ToString();
                                break;
                            //Канал 3
                            case DeviceMeasureChannel.channel_U3:
                            case DeviceMeasureChannel.channel_I3:
                                textBox_Angle1_UI3.Text = angle.ToString();
                                break;
                        }
                    }
                    else
                        MessageBox.Show("Невозможно провести расчет угла");
                }
                catch
                {
                    MessageBox.Show("Невозможно провести расчет угла");
                }
            }
            else
                MessageBox.Show("Должен быть включен однофазный режим измерения");
        }

        /// <summary>
        /// Расчет погрешности
        /// </summary>
        private void button_Mistake_Start_Click(object sender, EventArgs e)
        {
            //Можно расчитывать только в однофазном подключении
            if (deviceDriver.gstDeviceParams.connectionType == ConnectionType.conType_1p2w)
            {
                if (comboBox_Mistake_Input.SelectedIndex > -1)
                {
                    if (textBox_Mistake_Reduct.Text.Length > 0)
                    {
                        if (numericUpDown_Mistake_Time.Value > 0)
                        {
                            // The button caption is the only record of whether a measurement is
                            // running, so changing either caption string breaks the toggle.
                            if (button_Mistake_Start.Text == "Начать")
                            {
                                button_Mistake_Start.Text = "Закончить";
                                setCalibrateAngle(true);
                            }
                            else
                            {
                                button_Mistake_Start.Text = "Начать";
                                setCalibrateAngle(false);
                            }
                        }
                        else
                            MessageBox.Show("Введите время измерения (>0)");
                    }
                    else
                        MessageBox.Show("Введите постоянную");
                }
                else
                    MessageBox.Show("Выберите вход");
            }
            else
                MessageBox.Show("Должен быть включен однофазный режим измерения");
        }

        public void ViewMistake(int index, string value)
        {
            textBox_Mistake_Value.Text = value;
        }

        /// <summary>
        /// Сохранить коэффициенты
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            SaveFileDialog save_file = new SaveFileDialog { Filter = "(*.ini)|*.ini", FileName = "Coeff" };
            if (save_file.ShowDialog() == DialogResult.Cancel) return;

            IniFile file_save = new IniFile(save_file.FileName);
            //Записываем коефициенты
            for (int i = 1; i <= SE603FramField.ucSizeOfFramData(); i++)
            {
                // Each value is narrowed to single precision, and its four IEEE 754 bytes are
                // reinterpreted as an int; an empty (null) cell is written as 0.
                byte[] bytes = BitConverter.GetBytes((float)Convert.ToDouble(dataGridView_AllCoef.Rows[i - 1].Cells["Column_Value"].Value));
                int number = BitConverter.ToInt32(bytes, 0);
                // X8 always gives eight uppercase hex digits, so 1.0f is stored as 3F800000.
                string hex = number.ToString("X8");
                // INI keys run from 1 to N while grid rows run from 0 to N − 1, and the open
                // handler relies on the same offset.
                file_save.IniWriteValue("Coeff", i.ToString(), hex);
            }
        }

        private void button_Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog open_file = new OpenFileDialog { Filter = "(*.ini)|*.ini" };
            if (open_file.ShowDialog() == DialogResult.Cancel) return;

            IniFile file_open = new IniFile(open_file.FileName);
            //Записываем коэффициенты
            for (int i = 1; i <= SE603FramField.ucSizeOfFramData(); i++)
            {
                float float_value;
                try
                {
                    // The hex text is turned back into the same 32-bit pattern the save handler
                    // wrote, so a saved file reloads to the identical single-precision values.
                    uint dw = uint.Parse(file_open.IniReadValue("Coeff", i.ToString()), System.Globalization.NumberStyles.AllowHexSpecifier);
                    byte[] bytes = BitConverter.GetBytes(dw);
                    float_value = BitConverter.ToSingle(bytes, 0);
                }
                catch
                {
                    // A missing key or text that is not hex leaves 0 in that row instead of
                    // stopping the whole load.
                    float_value = 0.0f;
                }
                dataGridView_AllCoef.Rows[i - 1].Cells["Column_Value"].Value = Convert.ToDouble(float_value);
            }
        }

        #region Запись в прибор
        /// <summary>
        /// Sends every grid row to the device in index order, one WriteCalibrate call per
        /// coefficient.
        /// </summary>
        private void button_All_Write_Click(object sender, EventArgs e)
        {
            //Записываем коэффициенты
            // The maximum grows by one per coefficient sent, so after the loop it equals the
            // number of writes.
            toolStripProgressBar.Value = 0;
            toolStripProgressBar.Maximum = 0;

            for (int i = 0; i < SE603FramField.ucSizeOfFramData(); i++)
            {
                deviceDriver.WriteCalibrate(i, Convert.ToDouble(dataGridView_AllCoef.Rows[i].Cells["Column_Value"].Value));
                toolStripProgressBar.Maximum += 1;
            }
        }

        private void button_WriteIsp_Click(object sender, EventArgs e)
        {
            //Записываем коэффициенты
            int index = SE603FramField.FM_ISP();
            // The selected item index is sent as the value for the coefficient slot returned by
            // FM_ISP, and read requests for that slot follow.
            deviceDriver.WriteCalibrateIsp(index, comboBox_Isp.SelectedIndex);
            deviceDriver.ReadCalibrate(index);
            deviceDriver.ReadCalibrate(index);
            toolStripProgressBar.Maximum += 1;
        }
        #endregion

        /// <summary>
        /// Releases the designer-created components only on an explicit dispose, then lets the base
        /// DockContent release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
