/*
 * Hosts three extra device modes on tabs: per-input meter error with an optional protocol and
 * running mean and SKO, energy accumulation per input with stopwatches, and energy dosing with a
 * progress bar and a remaining-time estimate. The toolbar Start and Stop buttons call the
 * setAdditionalMode delegate with the selected tab index and true or false. Results then come back
 * through the public View*, StartTimers, StopTimers and EnergyDosingDone methods. Both measurement
 * grids hold eight rows in two groups of four. The group combobox chooses which four rows are
 * editable and which row an incoming input index 0..3 maps to (row = group * 4 + index). Meter
 * parameters are read from an OLE DB database into meterParams, and error results are written back
 * to a result table.
 */
namespace CE603.Plugin
{
    using CE60x.Defines;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;
    using System.Data;
    using System.Data.OleDb;
    using System.Collections.Generic;
    using System.Linq;
    
    /// <summary>
    /// Docked as a document. The timer, stopwatches, protocol counters and running sums are shared
    /// between the public update methods and the event handlers, so resetting one of them without
    /// the others leaves the totals out of step.
    /// </summary>
    public class FormAdditionalModes : DockContent
    {
        /// <summary>
        /// The order of these eight names is relied on in several places. Each Column_Energy cell
        /// lists them in this order. WriteMeterParamsToGrid picks an item by the numeric PPower
        /// index from the database. EnergyNameToIndex and GetPowerFactor map positions 0..7 to
        /// device parameters. Reordering the array changes all of these mappings.
        /// </summary>
        private string[] energyNameArray = { "Активная", "Реактивная \'по перекрестному включению\'", "Реактивная \'по геометрическому методу\'", "Реактивная \'по методу сдвига на 1/4 периода\'", "Реактивная \'по методу с искусственной нулевой точкой\'", "Реактивная \'по сумме гармоник\'", "Реактивная \'по методу сдвига интегрированием\'", "Полная" };
        /// <summary>
        /// Counts the error values received for each input (0..3 of the active group) since the
        /// last protocol reset. It fixes which protocol row a value goes to and is the n used for
        /// the mean and SKO.
        /// </summary>
        private int[] countMistakeProtocol = new int[4];
        /// <summary>
        /// Called with the tab index and true on Start or false on Stop. What the mode does on the
        /// device is left to the caller.
        /// </summary>
        private SetAdditionalMode setAdditionalMode;
        /// <summary>
        /// Read only when archiving: it supplies the phase voltages and currents and the power
        /// coefficients stored with each result row.
        /// </summary>
        private DeviceMeasureResult dmr;
        /// <summary>
        /// Running sum of the protocol values for each input. Together with summSqrValuesProtocol
        /// it lets ViewMistake update the SKO without keeping every value.
        /// </summary>
        private double[] summValuesProtocol = new double[4];
        private double[] summSqrValuesProtocol = new double[4];
        /// <summary>
        /// Index of the first protocol row of the current series. ViewMistake places each value at
        /// this index plus the input's count minus one. ToArchive subtracts it from the row count
        /// to get the number of measurements.
        /// </summary>
        private int dataGridMistakeProtocolFirstRow;
        /// <summary>
        /// Latest numeric error for each input, used in the mean and SKO arithmetic. The matching
        /// string array keeps the text exactly as it was shown.
        /// </summary>
        private double[] currValMistakeProtocol = new double[4];
        private string[] currValMistakeProtocolStrings = new string[4];
        /// <summary>
        /// Per-input mean and SKO of the current series. They are reseeded by ViewMistake whenever
        /// an input's count returns to 1.
        /// </summary>
        private double[] averageValMistakeProtocol = new double[4];
        private double[] skoValMistakeProtocol = new double[4];
        /// <summary>
        /// Flags of the inputs whose energy row and elapsed time are refreshed. ViewEnergy replaces
        /// this with the caller's array, so timer_Tick then reads whatever the caller holds in it.
        /// timer_Tick reads four entries.
        /// </summary>
        private bool[] activeInputs = new bool[4];
        /// <summary>
        /// One stopwatch per input of a group. Each measures how long that input has been
        /// accumulating energy.
        /// </summary>
        private Stopwatch[] stopwatches = new Stopwatch[4];
        /// <summary>
        /// Ticks once a second to copy the stopwatch times into the energy grid. It is not part of
        /// components, which is why Dispose releases it separately.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// Shared by all database operations. Each operation opens it only when it finds it closed.
        /// </summary>
        private System.Data.OleDb.OleDbConnection dbConnection;
        /// <summary>
        /// Maps a meter type (PType) to six strings in fixed order: constant, class, Unom, Inom,
        /// circuit index and energy index. WriteMeterParamsToGrid reads them by position.
        /// </summary>
        private Dictionary<string, List<string>> meterParams;
        /// <summary>
        /// While false, ViewEnergy throws away incoming values and clears the caller's flags. Stop
        /// sets it back to false.
        /// </summary>
        public bool allowUpdateEnergyGrid;
        private IContainer components;
        private TabPage tabPage_ModeMistake;
        private TabPage tabPage_EnergyMeasure;
        private ToolStrip toolStrip;
        private Label label2;
        private Label label1;
        public NumericUpDown numericUpDown_TimeMeasure;
        public ComboBox comboBox_ActiveGroup;
        public DataGridView dataGridView_Mistake;
        public ToolStripButton toolStripButton_AddModeStart;
        public ToolStripButton toolStripButton_AddModeStop;
        private DataGridViewProgress.DataGridViewProgressColumn dataGridViewProgressColumn1;
        public TabControl tabControl_Modes;
        private Panel panel_ProtocolMistake;
        private GroupBox groupBox1;
        private DataGridView dataGridView_ProtocolMistake;
        private Panel panel2;
        private DataGridView dataGridView_ProtocolMistakeTotal;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Button button_ClearProtocol;
        public Panel panel1;
        public CheckBox checkBox_ProtocolMistake;
        public Panel panel3;
        public ComboBox comboBox_Duplication;
        public ComboBox comboBox_ActiveGroup2;
        public DataGridView dataGridView_Energy;
        private DataGridViewTextBoxColumn Column_Index2;
        private DataGridViewCheckBoxColumn Column_Select2;
        private DataGridViewComboBoxColumn Column_Front2;
        private DataGridViewComboBoxColumn Column_Delim2;
        private DataGridViewTextBoxColumn Column_Pt;
        private DataGridViewTextBoxColumn Column_Qpv;
        private DataGridViewTextBoxColumn Column_Qgeom;
        private DataGridViewTextBoxColumn Column_Qsdv;
        private DataGridViewTextBoxColumn Column_Qnt;
        private DataGridViewTextBoxColumn Column_Qharm;
        private DataGridViewTextBoxColumn Column_Qint;
        private DataGridViewTextBoxColumn Column_St;
        private DataGridViewTextBoxColumn Column_Time2;
        private DataGridViewButtonColumn Column_Start;
        private DataGridViewButtonColumn Column_Stop;
        private TabPage tabPage_DosingEnergy;
        private GroupBox groupBox_Params;
        private TextBox textBox_EnergyQuantity;
        private TextBox textBox_PowerType;
        private TextBox textBox_ModeParams;
        private GroupBox groupBox3;
        private GroupBox groupBox2;
        private Label label_DosingVal;
        private Label label_DosingTime;
        public ComboBox comboBox_DosingPowerType;
        public ComboBox comboBox_DosingModeParams;
        public TextBox textBox_DosingEnergyVal;
        public Button button_DosingStart;
        public ProgressBar progressBar_DosingProgress;
        private DataGridViewTextBoxColumn Column_Input1;
        private DataGridViewTextBoxColumn Column_Input2;
        private DataGridViewTextBoxColumn Column_Input3;
        private DataGridViewTextBoxColumn Column_Input4;
        private DataGridViewTextBoxColumn Column_Index;
        private DataGridViewCheckBoxColumn Column_Select;
        private DataGridViewComboBoxColumn Column_Delim;
        private DataGridViewComboBoxColumn Column_Front;
        private DataGridViewComboBoxColumn Column_MeterType;
        private DataGridViewTextBoxColumn Column_MeterNum;
        private DataGridViewTextBoxColumn Column_Reduct;
        private DataGridViewTextBoxColumn Column_MeterClass;
        private DataGridViewTextBoxColumn Column_Unom;
        private DataGridViewTextBoxColumn Column_Inom;
        private DataGridViewComboBoxColumn Column_Circuit;
        private DataGridViewComboBoxColumn Column_Energy;
        private DataGridViewProgress.DataGridViewProgressColumn Column_Progress;
        private DataGridViewTextBoxColumn Column_Time;
        private DataGridViewTextBoxColumn Column_Mistake;
        private ToolStripDropDownButton toolStripDropDownButton_Data;
        private ToolStripMenuItem RefreshToolStripMenuItem;
        private ToolStripMenuItem ToArchiveToolStripMenuItem;
        private ToolStripMenuItem DatabaseToolStripMenuItem;

        /// <summary>
        /// setMode is called with the selected tab index, and with true on start or false on stop.
        /// </summary>
        public FormAdditionalModes(SetAdditionalMode setMode, DeviceMeasureResult measureResult)
        {
            this.InitializeComponent();
            this.setAdditionalMode = setMode;
            this.dmr = measureResult;
            // The rows must exist before the group comboboxes are set. Setting SelectedIndex from
            // its initial -1 raises SelectedIndexChanged, and that handler enables or greys out
            // cells of every row.
            this.CreateTableMistakeMode();
            this.CreateTableProtocolMistake();
            // Selecting group 0 enables all columns of rows 1-4 in the error grid, greys rows 5-8,
            // and names the protocol columns for inputs 1-4.
            this.comboBox_ActiveGroup.SelectedIndex = 0;
            this.CreateTableEnergyMode();
            // Enables every column of energy rows 1-4 except the last two, and greys rows 5-8
            // entirely.
            this.comboBox_ActiveGroup2.SelectedIndex = 0;
            this.comboBox_Duplication.SelectedIndex = 0;
            this.comboBox_DosingModeParams.SelectedIndex = 0;
            this.comboBox_DosingPowerType.SelectedIndex = 0;

            // A one-second interval is enough for the H:MM:SS display written in timer_Tick.
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);

            for (int i = 0; i < stopwatches.Length; i++)
            {
                stopwatches[i] = new Stopwatch();
            }

            // The last two energy columns hold the Start and Stop buttons. The group handler
            // leaves them untouched for active rows, so they are disabled here. The Start column
            // is enabled only while a mode runs.
            for (int i = 0; i < dataGridView_Energy.Rows.Count; i++)
            {
                EnableCell(dataGridView_Energy.Rows[i].Cells[dataGridView_Energy.Columns.Count - 1], false);
                EnableCell(dataGridView_Energy.Rows[i].Cells[dataGridView_Energy.Columns.Count - 2], false);
            }

            // Jet OLE DB connection to a password-protected Access file. The data source is a
            // relative file name, so it resolves against the process's current directory.
            dbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=ce603.mdb;" + "Jet OLEDB:Database Password=" + "DB_PASSWORD_PLACEHOLDER");
            // Stays empty until the first successful refresh from the database. Until then the
            // meter-type change handler does nothing.
            meterParams = new Dictionary<string, List<string>>();
        }
        
        /// <summary>
        /// Считывает параметры счётчиков с БД и записывает их в Dictionary
        /// </summary>
        private bool RefreshMeterParamsFromDB()
        {
            // Reads the whole MeterType table into meterParams and hands the list of type names to
            // every meter-type combobox in the error grid. Returns false, after a message box, if
            // the query fails; in that case meterParams is left unchanged.
            DataSet meterDataSet = new DataSet();
            // cellKey starts empty, so before the table rows are read the dictionary receives an
            // entry with an empty key and an empty list. WriteMeterParamsToGrid returns at once
            // for that empty list.
            string cellKey = string.Empty;  // Ключ словаря равен типу счётчика
            OleDbDataAdapter meterDataAdapter = new OleDbDataAdapter("SELECT * FROM MeterType", dbConnection);
            try
            {
                if (dbConnection.State != ConnectionState.Open)
                    dbConnection.Open();
                // Fill is done with the connection already open, and the connection is closed
                // right after so it is not held between user actions.
                meterDataAdapter.Fill(meterDataSet);
                dbConnection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Ошибка обращения к БД", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (meterParams.ContainsKey(cellKey))
                meterParams.Remove(cellKey);
            meterParams.Add(cellKey, new List<string>());

            // Every table row replaces any earlier entry with the same PType. For duplicate types
            // the last row read wins. The Add order below is the position order
            // WriteMeterParamsToGrid expects.
            foreach (DataRow row in meterDataSet.Tables[0].Rows)
            {
                cellKey = row["PType"].ToString();                      // Присваиваем типу счетчика
                if (meterParams.ContainsKey(cellKey))
                    meterParams.Remove(cellKey);                        // Если такой тип присутствует в словаре, удаляем его
                meterParams.Add(cellKey, new List<string>());           //_вводим новое значение
                meterParams[cellKey].Add(row["PReduct"].ToString());     // Добавляем _Постоянную
                meterParams[cellKey].Add(row["PKlass"].ToString());      // Добавляем _Класс
                meterParams[cellKey].Add(row["PNomNapr"].ToString());    // Добавляем _Uном
                meterParams[cellKey].Add(row["PNomTok"].ToString());     // Добавляем _Iном
                meterParams[cellKey].Add(row["PShema"].ToString());      // Добавляем _Схему включения
                meterParams[cellKey].Add(row["PPower"].ToString());      // Добавляем _Вид энергии
            }

            // Заполняем списки типов счётчиков в таблице
            List<string> meterTypes = new List<string>(meterParams.Keys);
            // All eight rows share the same list of keys as their combobox data source, so a later
            // refresh has to set it again on every row.
            for (int row = 0; row < dataGridView_Mistake.RowCount; row++)
            {
                DataGridViewComboBoxCell meterTypeCell = (DataGridViewComboBoxCell)dataGridView_Mistake.Rows[row].Cells["Column_MeterType"];
                meterTypeCell.DataSource = meterTypes;
            }
            return true;
        }
        #region Event Handlers
        /// <summary>
        /// Вписывает параметры в ячейку
        /// </summary>
        private void WriteMeterParamsToGrid(int rowIdx, List<string> parameters)
        {
            // Writes constant, class, Unom and Inom as text. It then selects the circuit and
            // energy items by the numeric indices at positions 4 and 5. An empty list, such as the
            // empty-key entry, leaves the row unchanged.
            if (parameters.Count == 0)
                return;

            dataGridView_Mistake.Rows[rowIdx].Cells["Column_Reduct"].Value = parameters[0]; // Постоянная
            dataGridView_Mistake.Rows[rowIdx].Cells["Column_MeterClass"].Value = parameters[1]; // Класс
            dataGridView_Mistake.Rows[rowIdx].Cells["Column_Unom"].Value = parameters[2]; // Uном
            dataGridView_Mistake.Rows[rowIdx].Cells["Column_Inom"].Value = parameters[3]; // Iном
            DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dataGridView_Mistake.Rows[rowIdx].Cells["Column_Circuit"];  // Схема включения
            int shemaIdx, energyIdx;
            // If either index is not an integer, the four text values stay written but the circuit
            // and energy cells keep their old values. Valid indices are 0..4 for the circuit items
            // and 0..7 for the energy items.
            if (!Int32.TryParse(parameters[4], out shemaIdx) || !Int32.TryParse(parameters[5], out energyIdx))
                return;
            // The circuit items 0, 1 and 2 have the same text, so indices 0, 1 and 2 all show the
            // same value in the cell.
            comboCell.Value = comboCell.Items[shemaIdx];
            comboCell = (DataGridViewComboBoxCell)dataGridView_Mistake.Rows[rowIdx].Cells["Column_Energy"];      // Вид энергии
            comboCell.Value = comboCell.Items[energyIdx];
        }

        /// <summary>
        /// Рефрешит ячейки, в которых введено значение счётчика. Зависит от типа счётчика
        /// </summary>
        private void dataGridView_Mistake_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Column 4 is Column_MeterType. During construction meterParams is still null, so the
            // writes in CreateTableMistakeMode are ignored. The cells written by
            // WriteMeterParamsToGrid are in other columns, so the handler does not fire again for
            // its own changes.
            if (4 == e.ColumnIndex && meterParams != null && meterParams.Count != 0)
            {

                List<string> meterTypeParams = new List<string>();
                // A blank cell or a type not in meterParams clears class, Unom, Inom and circuit,
                // and removes their pink marking. The constant and energy cells keep whatever they
                // held.
                if (dataGridView_Mistake.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || // Ячейка типа счётчика пуста
                    !meterParams.TryGetValue(dataGridView_Mistake.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out meterTypeParams)) // Или в словаре meterParams нет введенного типа счётчика
                {
                    dataGridView_Mistake.Rows[e.RowIndex].Cells["Column_MeterClass"].Value = null;
                    dataGridView_Mistake.Rows[e.RowIndex].Cells["Column_Unom"].Value = null;
                    dataGridView_Mistake.Rows[e.RowIndex].Cells["Column_Inom"].Value = null;
                    dataGridView_Mistake.Rows[e.RowIndex].Cells["Column_Circuit"].Value = null;
                    // Корректируем рамки столбцов, если они были выделены красным
                    dataGridView_Mistake.Rows[e.RowIndex].Cells["Column_Unom"].Style.BackColor = Color.White;
                    dataGridView_Mistake.Rows[e.RowIndex].Cells["Column_Inom"].Style.BackColor = Color.White;
                    dataGridView_Mistake.Rows[e.RowIndex].Cells["Column_Circuit"].Style.BackColor = Color.White;
                }
                else
                {
                    // MarkDiscrepancy compares all eight rows, not only the active group, so
                    // changing one row can recolour others.
                    WriteMeterParamsToGrid(e.RowIndex, meterTypeParams);  //Вписываем параметры в ячейки
                    // Проверка выбранных счётчиков и величин Uном, Iном, Схема включения. Если все одинаковы - ок, иначе - красная рамка
                    MarkDiscrepancy();
                }
            }
        }
        #endregion Event Handlers

        private void CreateTableMistakeMode()
        {
            // Eight rows: inputs 1-4 form group 0 and inputs 5-8 form group 1. Every row starts
            // selected with the front "Передний", which is the first Column_Front item.
            for (int i = 0; i < 8; i++)
            {
                this.dataGridView_Mistake.Rows.Add();
                this.dataGridView_Mistake.Rows[i].Cells["Column_Index"].Value = (i + 1).ToString();
                this.dataGridView_Mistake.Rows[i].Cells["Column_Select"].Value = true;
                this.dataGridView_Mistake.Rows[i].Cells["Column_Front"].Value = "Передний";

                // The divider items are filled per cell: "1" followed by the even numbers 2
                // through 62, 32 choices in all. The column itself has no items.
                var delimCell = (DataGridViewComboBoxCell)this.dataGridView_Mistake.Rows[i].Cells["Column_Delim"];
                delimCell.Items.Add("1");
                for (int j = 2; j < 63; j += 2)
                    delimCell.Items.Add(j.ToString());
                // DisplayStyle Nothing hides the drop-down arrow until the cell is edited.
                delimCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

                // Energy items are added per cell in energyNameArray order. This matches the
                // positions used by WriteMeterParamsToGrid and by the name-to-parameter mappings.
                var energyCell = (DataGridViewComboBoxCell)this.dataGridView_Mistake.Rows[i].Cells["Column_Energy"];
                for (int j = 0; j < this.energyNameArray.Length; j++)
                    energyCell.Items.Add(this.energyNameArray[j]);
                energyCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            }
        }

        private void CreateTableEnergyMode()
        {
            // Same eight-row layout as the error grid, without meter or energy columns. Columns
            // 4..12 are later filled with energy values and elapsed time.
            for (int i = 0; i < 8; i++)
            {
                this.dataGridView_Energy.Rows.Add();
                this.dataGridView_Energy.Rows[i].Cells["Column_Index2"].Value = (i + 1).ToString();
                this.dataGridView_Energy.Rows[i].Cells["Column_Select2"].Value = true;
                this.dataGridView_Energy.Rows[i].Cells["Column_Front2"].Value = "Передний";
                
                var delimCell = (DataGridViewComboBoxCell)this.dataGridView_Energy.Rows[i].Cells["Column_Delim2"];
                delimCell.Items.Add("1");
                for (int j = 2; j < 63; j += 2)
                    delimCell.Items.Add(j.ToString());
                delimCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            }
        }

        private void CreateTableProtocolMistake()
        {
            // The totals grid always has exactly two rows. Row 0 is the mean and row 1 the SKO;
            // ViewMistake and ToArchive address them by those indices.
            dataGridView_ProtocolMistakeTotal.Rows.Add();
            dataGridView_ProtocolMistakeTotal.Rows[dataGridView_ProtocolMistakeTotal.Rows.Count - 1].HeaderCell.Value = "Среднее";
            dataGridView_ProtocolMistakeTotal.Rows.Add();
            dataGridView_ProtocolMistakeTotal.Rows[dataGridView_ProtocolMistakeTotal.Rows.Count - 1].HeaderCell.Value = "СКО";
        }

        private void toolStripButton_AddModeStart_Click(object sender, EventArgs e)
        {
            // Each tab starts differently. Only the error tab checks its input, and only the error
            // and energy tabs clear old results.
            if (this.tabControl_Modes.SelectedTab == tabPage_ModeMistake)
            {
                // Commits a pending edit so that a checkbox the user just clicked is counted by
                // the check below.
                dataGridView_Mistake.CommitEdit(DataGridViewDataErrorContexts.Commit);
                // With no selected input in the active group, the mode is not started and the
                // delegate is not called.
                if (!CheckForSelectedInputs(comboBox_ActiveGroup.SelectedIndex))
                {
                    MessageBox.Show("Не выбран ни один вход из группы!", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                this.setAdditionalMode(this.tabControl_Modes.SelectedIndex, true);
                // A new run starts with an empty protocol, counters at zero and blank totals.
                ClearMeasurementMistakeMode();
            }
            else if (this.tabControl_Modes.SelectedTab == tabPage_EnergyMeasure)
            {
                // Rows of the active group are the ones whose first cell is editable. For those,
                // the Start button column (second from the end) is enabled.
                for (int i = 0; i < dataGridView_Energy.Rows.Count; i++)
                {
                    if (!dataGridView_Energy.Rows[i].Cells[0].ReadOnly)
                    {
                        this.EnableCell(dataGridView_Energy.Rows[i].Cells[this.dataGridView_Energy.Columns.Count - 2], true);
                    }
                }
                // Group and duplication are locked while the mode runs. Stop unlocks them.
                comboBox_ActiveGroup2.Enabled = false;
                comboBox_Duplication.Enabled = false;
                dataGridView_Energy.CommitEdit(DataGridViewDataErrorContexts.Commit);
                this.setAdditionalMode(this.tabControl_Modes.SelectedIndex, true);
                ClearMeasurementEnergyMode();
            }
            else
            {
                // Dosing calls the delegate first, then locks the mode and power-type selections
                // and enables the dosing Start button.
                if (this.tabControl_Modes.SelectedTab == tabPage_DosingEnergy)
                {
                    this.setAdditionalMode(this.tabControl_Modes.SelectedIndex, true);
                    this.comboBox_DosingModeParams.Enabled = false;
                    this.comboBox_DosingPowerType.Enabled = false;
                    this.button_DosingStart.Enabled = true;
                }
            }
        }

        private void toolStripButton_AddModeStop_Click(object sender, EventArgs e)
        {
            // Stopping the tick timer and all stopwatches freezes the elapsed times shown in the
            // energy grid.
            timer.Stop();
            for (int i = 0; i < stopwatches.Length; i++)
            {
                stopwatches[i].Stop();
            }
            for (int i = 0; i < dataGridView_Energy.Rows.Count; i++)
            {
                if (!dataGridView_Energy.Rows[i].ReadOnly)
                {
                    EnableCell(dataGridView_Energy.Rows[i].Cells[dataGridView_Energy.Columns.Count - 2], false);
                }
            }
            comboBox_ActiveGroup2.Enabled = true;
            comboBox_Duplication.Enabled = true;
            // The delegate gets the tab selected at the time Stop is pressed.
            this.setAdditionalMode(this.tabControl_Modes.SelectedIndex, false);
            // From here on, ViewEnergy ignores incoming values. The dosing controls are reset
            // whichever tab was running.
            this.allowUpdateEnergyGrid = false;
            this.comboBox_DosingModeParams.Enabled = true;
            this.comboBox_DosingPowerType.Enabled = true;
            this.textBox_DosingEnergyVal.Enabled = true;
            this.button_DosingStart.Enabled = false;
        }

        /// <summary>
        /// Returns true as soon as one Select cell in the group is checked. Group 0 checks rows 0-3
        /// and any other index checks rows 4-7. The cast needs a non-null value, which
        /// CreateTableMistakeMode guarantees by setting every row to true.
        /// </summary>
        private bool CheckForSelectedInputs(int inputGroupIdx)
        {
            if (inputGroupIdx == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    if ((bool)dataGridView_Mistake.Rows[i].Cells["Column_Select"].Value == true)
                        return true;
                }
                return false;
            }

            for (int i = 4; i < 8; i++)
            {
                if ((bool)dataGridView_Mistake.Rows[i].Cells["Column_Select"].Value == true)
                    return true;
            }
            return false;
        }

        public byte FrontNameToIndex(string frontName)
        {
            // Any text other than the two known front names, including null, gives 0, the same
            // result as "Передний".
            byte result = 0;
            if (frontName == "Передний")
            {
                result = 0;
            }
            else if (frontName == "Задний")
            {
                result = 1;
            }
            return result;
        }

        public DeviceMeasureParam EnergyNameToIndex(string energyName)
        {
            // Names are compared with energyNameArray by position. An unknown name falls back to
            // meas_PE, the same result as the first name.
            DeviceMeasureParam result = DeviceMeasureParam.meas_PE;
            if (energyName == this.energyNameArray[0])
            {
                result = DeviceMeasureParam.meas_PE;
            }
            else if (energyName == this.energyNameArray[1])
            {
                result = DeviceMeasureParam.meas_QPVE;
            }
            else if (energyName == this.energyNameArray[2])
            {
                result = DeviceMeasureParam.meas_QPIFE;
            }
            else if (energyName == this.energyNameArray[3])
            {
                result = DeviceMeasureParam.meas_QDE;
            }
            else if (energyName == this.energyNameArray[4])
            {
                result = DeviceMeasureParam.meas_QNTE;
            }
            else if (energyName == this.energyNameArray[5])
            {
                result = DeviceMeasureParam.meas_QHARME;
            }
            else if (energyName == this.energyNameArray[6])
            {
                result = DeviceMeasureParam.meas_QDINTE;
            }
            else if (energyName == this.energyNameArray[7])
            {
                result = DeviceMeasureParam.meas_SE;
            }
            return result;
        }

        public void ViewMistake(int index, string value, double valForCalc)
        {
            // index is relative to the active group. For example, group 1 with index 2 writes row
            // 6 (input 7). The count grows even with protocolling off; checking the box resets it.
            dataGridView_Mistake.Rows[comboBox_ActiveGroup.SelectedIndex * 4 + index].Cells["Column_Mistake"].Value = value;
            countMistakeProtocol[index]++;
            if (this.checkBox_ProtocolMistake.Checked)
            {
                // Protocol rows are shared by the four inputs and counted from the series' first
                // row. The first input whose count passes the rows of the series appends a row
                // stamped with the local time, and the other inputs fill their cells in that same row.
                if (dataGridMistakeProtocolFirstRow + countMistakeProtocol[index] > dataGridView_ProtocolMistake.Rows.Count)
                {
                    dataGridView_ProtocolMistake.Rows.Add();
                    dataGridView_ProtocolMistake.Rows[dataGridView_ProtocolMistake.Rows.Count - 1].HeaderCell.Value = DateTime.Now.ToLongTimeString();
                }

                // Example: the series starts at row 0. Input 0's first value makes 0 + 1 > 0 true,
                // so row 0 is added and written. Input 1's first value makes 0 + 1 > 1 false, so
                // it writes into the same row 0.
                dataGridView_ProtocolMistake.Rows[dataGridMistakeProtocolFirstRow + countMistakeProtocol[index] - 1].Cells[index].Value = value;
                currValMistakeProtocolStrings[index] = value; //Нужно для нормальной записи в БД
                currValMistakeProtocol[index] = valForCalc; //Нужно для корректного расчёта ско и среднего

                // The first value of a series seeds the mean and both sums. Its SKO is 0.
                if (countMistakeProtocol[index] == 1)
                {
                    averageValMistakeProtocol[index] = currValMistakeProtocol[index];
                    summValuesProtocol[index] = currValMistakeProtocol[index];
                    summSqrValuesProtocol[index] = Math.Pow(currValMistakeProtocol[index], 2);
                    skoValMistakeProtocol[index] = 0.0;
                }
                else
                {
                    // Incremental mean: new = (old * (n - 1) + x) / n. For values 1 then 3: (1 * 1
                    // + 3) / 2 = 2.
                    averageValMistakeProtocol[index] = countMistakeProtocol[index] == 0 ? 0.0 : (averageValMistakeProtocol[index] * (countMistakeProtocol[index] - 1) + currValMistakeProtocol[index]) / countMistakeProtocol[index];
                    summValuesProtocol[index] += currValMistakeProtocol[index];
                    summSqrValuesProtocol[index] += Math.Pow(currValMistakeProtocol[index], 2.0);
                    // Expands the sum of (x - mean)² as Σx² - 2·mean·Σx + n·mean², then divides by
                    // n - 1. For 1 and 3: 10 - 16 + 8 = 2, and the square root of 2 / 1 is about
                    // 1.41.
                    skoValMistakeProtocol[index] = countMistakeProtocol[index] > 1 ? Math.Sqrt((summSqrValuesProtocol[index] - 2.0 * averageValMistakeProtocol[index] * summValuesProtocol[index] + countMistakeProtocol[index] * Math.Pow(averageValMistakeProtocol[index], 2.0)) / (double)(countMistakeProtocol[index] - 1)) : 9999.9999;
                }
                // The totals are shown with two decimals. ToArchive reads these strings back, so
                // archived means and SKOs carry two decimals as well.
                dataGridView_ProtocolMistakeTotal.Rows[0].Cells[index].Value = averageValMistakeProtocol[index].ToString("F2");
                dataGridView_ProtocolMistakeTotal.Rows[1].Cells[index].Value = skoValMistakeProtocol[index].ToString("F2");
            }
        }

        public void ViewEnergyDoseValue(DeviceMeasureParam param, double value, double E)
        {
            string energyUnits;
            // Active parameters are shown in Вт∙ч, apparent (full) ones in В∙А∙ч, and every other
            // parameter in ВАР∙ч.
            switch (param)
            {
                case DeviceMeasureParam.meas_PE:
                case DeviceMeasureParam.meas_P1:
                case DeviceMeasureParam.meas_P2:
                case DeviceMeasureParam.meas_P3:
                    energyUnits = "Вт∙ч";
                    break;
                case DeviceMeasureParam.meas_SE:
                case DeviceMeasureParam.meas_S1:
                case DeviceMeasureParam.meas_S2:
                case DeviceMeasureParam.meas_S3:
                    energyUnits = "В∙А∙ч";
                    break;
                default:
                    energyUnits = "ВАР∙ч";
                    break;
            }

            this.label_DosingVal.Text = value.ToString("F5") + " " + energyUnits;

            // The bar takes the rounded dose, capped at the bar's Maximum. With the designer's
            // Maximum of 10000, a dose of 12345.6 shows as 10000.
            this.progressBar_DosingProgress.Value = (int)Math.Round(value) < this.progressBar_DosingProgress.Maximum ? (int)Math.Round(value) : this.progressBar_DosingProgress.Maximum;

            int remainingSeconds;
            int hours;
            int minutesPart;
            // With E equal to 0, the remaining-time label is left as it was.
            if (E != 0.0)
            {
                // Remaining seconds = (target - dose) * 3600 / E, with the target parsed from the
                // text box. For example, target 10, dose 4 and E 2 give 10800 s, shown as
                // 03:00:00. A dose past the target is clamped to 0.
                remainingSeconds = (int)Math.Round((Convert.ToDouble(this.textBox_DosingEnergyVal.Text) - value) * 3600.0 / E);
                if (remainingSeconds < 0)
                {
                    remainingSeconds = 0;
                }
                hours = remainingSeconds / 3600;
                // Times of 24 hours or more are shown as "xx:xx:xx" instead of hh:mm:ss.
                if (hours < 24)
                {
                    minutesPart = (remainingSeconds - (hours * 3600)) / 60;
                    int secondsPart = (remainingSeconds - (hours * 3600)) - (minutesPart * 60);
                    this.label_DosingTime.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutesPart, secondsPart);
                    return;
                }
                else
                {
                    this.label_DosingTime.Text = "xx:xx:xx";
                }
            }
        }

        /// <summary>
        /// Allows a new dosing start and marks the run as finished.
        /// </summary>
        public void EnergyDosingDone()
        {
            this.button_DosingStart.Enabled = true;
            this.label_DosingTime.Text = "Закончено";
        }

        public void ViewEnergy(bool[] fl_EnergyMeasure, double[,] energyValues)
        {
            // While updates are not allowed, every flag in the caller's array is cleared before
            // returning, so the caller sees no input as active.
            if (!this.allowUpdateEnergyGrid)
            {
                for (int i = 0; i < fl_EnergyMeasure.Length; i++)
                {
                    fl_EnergyMeasure[i] = false;
                }
                return;
            }
            // Keeps the caller's array by reference, so timer_Tick follows any later changes the
            // caller makes to it.
            this.activeInputs = fl_EnergyMeasure;
            for (int i = 0; i < 4; i++)
                if (this.activeInputs[i])
                {
                    for (int j = 0; j < 8; j++)
                    {
                        // energyValues is indexed [quantity, input]. Quantities 0..7 go to columns
                        // 4..11 (P∙t through S∙t) of the input's row in the active group.
                        dataGridView_Energy.Rows[i + 4 * comboBox_ActiveGroup2.SelectedIndex].Cells[4 + j].Value = energyValues[j, i].ToString("F3");
                    }
                }
        }

        public void StartTimers(bool[] activeInputs)
        {
            // A stopwatch that is already running keeps its time. A stopped one is reset and
            // restarted, so a restarted input counts from zero. Inputs not flagged are left as
            // they are.
            timer.Start();
            for (int i = 0; i < activeInputs.Length; i++)
            {
                if (activeInputs[i])
                {
                    if (!stopwatches[i].IsRunning)
                    {
                        stopwatches[i].Reset();
                        stopwatches[i].Start();
                    }
                }
            }
        }

        public void StopTimers(bool[] activeInputs)
        {
            // Stops only the inputs flagged false. Flagged inputs keep running, and the one-second
            // timer keeps ticking.
            for (int i = 0; i < activeInputs.Length; i++)
                if (!activeInputs[i])
                {
                    if (stopwatches[i].IsRunning)
                    {
                        stopwatches[i].Stop();
                    }
                }
        }

        public void EnableCell(DataGridViewCell dc, bool enabled)
        {
            // Disabling makes the cell read-only and grey. Enabling copies the column's default
            // colours, which are empty when the column sets none, so the cell then falls back to
            // the grid's style.
            dc.ReadOnly = !enabled;

            if (enabled)
            {
                dc.Style.BackColor = dc.OwningColumn.DefaultCellStyle.BackColor;
                dc.Style.ForeColor = dc.OwningColumn.DefaultCellStyle.ForeColor;
            }
            else
            {
                dc.Style.BackColor = Color.LightGray;
                dc.Style.ForeColor = Color.DarkGray;
            }
        }

        public void ViewEndTime(int index, int value, double power, ref CE603_Plugin.Defines.DeviceParams dp)
        {
            // The progress column shows 100 - 100 * value / time. With a time of 10 and value 3 it
            // shows 70. The designer's minimum of 3 keeps the divisor above zero.
            int measureTime = (int)this.numericUpDown_TimeMeasure.Value;
            double progressPercent = 100.0 - 100.0 * (value / (double)measureTime);
            this.dataGridView_Mistake.Rows[this.comboBox_ActiveGroup.SelectedIndex * 4 + index].Cells["Column_Progress"].Value = progressPercent;
            // Once value reaches the measuring time, only the progress is updated.
            if (value >= measureTime)
            {
                return;
            }
            string timeText = "";
            // Needs a non-zero power and meter constant to estimate the time. Otherwise it shows
            // "##:##".
            if (power != 0.0 && dp.mistakeParam[index].MetterReduct != 0.0)
            {
                if (dp.mistakeParam[index].TimeMeasure == 0)
                {
                    // Seconds per meter pulse = 1 / (power * A / 3,600,000). With a power of 1000
                    // and A = 1000, that is 3.6 s.
                    double pulsePeriod = 1.0 / (power * dp.mistakeParam[index].MetterReduct / 3600000.0);
                    // Rounds the measuring time up to a whole number of pulses plus one second.
                    // With 3.6 s per pulse and a time of 10: 3.6 * floor(10 / 3.6) + 1 = 8.2,
                    // rounded to 8. The countdown is kept in the caller's dp so it carries over
                    // between calls.
                    dp.mistakeParam[index].TimeMeasure = (int)Math.Round(pulsePeriod * Math.Floor((double)measureTime / pulsePeriod) + 1.0);
                }
                else
                {
                    // Each later call counts the stored time down by one.
                    dp.mistakeParam[index].TimeMeasure--;
                }
                if (dp.mistakeParam[index].TimeMeasure <= 1800)
                {
                    // Up to 1800 s the time is shown as mm:ss, so 125 becomes 02:05.
                    int minutesPart = dp.mistakeParam[index].TimeMeasure / 60;
                    int secondsPart = dp.mistakeParam[index].TimeMeasure - minutesPart * 60;
                    timeText = minutesPart.ToString("D2") + ":" + secondsPart.ToString("D2");
                }
                else
                {
                    timeText = ">30 мин.";
                    // Beyond 30 minutes the countdown is reset to 0 so the next call recalculates
                    // it.
                    dp.mistakeParam[index].TimeMeasure = 0;
                }
            }
            else
            {
                timeText = "##:##";
            }
            // The time text is written only for inputs whose Select box is checked.
            if ((bool)this.dataGridView_Mistake.Rows[this.comboBox_ActiveGroup.SelectedIndex * 4 + index].Cells["Column_Select"].Value)
            {
                this.dataGridView_Mistake.Rows[this.comboBox_ActiveGroup.SelectedIndex * 4 + index].Cells["Column_Time"].Value = timeText;
            }
        }

        private void dataGridView_ProtocolMistake_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            // Keeps the totals grid's row header as wide as the protocol grid's, so the columns of
            // the two grids line up.
            this.dataGridView_ProtocolMistakeTotal.RowHeadersWidth = this.dataGridView_ProtocolMistake.RowHeadersWidth;
        }

        private void checkBox_ProtocolMistake_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box starts a new series. Unchecking does nothing, and ViewMistake
            // simply stops writing to the protocol.
            if (this.checkBox_ProtocolMistake.Checked)
            {
                // A blank row separates the new series from earlier ones. The first row of the
                // series is the one after it.
                if (dataGridView_ProtocolMistake.Rows.Count > 0)
                {
                    dataGridView_ProtocolMistake.Rows.Add();
                }
                this.dataGridMistakeProtocolFirstRow = dataGridView_ProtocolMistake.Rows.Count;
                // Counts and sums restart and the totals are blanked. Means and sums of squares
                // are reseeded by ViewMistake when a count returns to 1.
                for (int i = 0; i < 4; i++)
                {
                    this.countMistakeProtocol[i] = 0;
                    this.summValuesProtocol[i] = 0.0;
                    dataGridView_ProtocolMistakeTotal.Rows[0].Cells[i].Value = " ";
                    dataGridView_ProtocolMistakeTotal.Rows[1].Cells[i].Value = " ";
                }
            }
        }

        private void button_ClearProtocol_Click(object sender, EventArgs e)
        {
            ClearMeasurementMistakeMode();
        }

        private void ClearMeasurementMistakeMode()
        {
            // Unlike a new series, this removes every protocol row, so the series restarts at row
            // 0.
            dataGridView_ProtocolMistake.Rows.Clear();
            this.dataGridMistakeProtocolFirstRow = dataGridView_ProtocolMistake.Rows.Count;
            for (int i = 0; i < 4; i++)
            {
                this.countMistakeProtocol[i] = 0;
                this.summValuesProtocol[i] = 0.0;
                dataGridView_ProtocolMistakeTotal.Rows[0].Cells[i].Value = "";
                dataGridView_ProtocolMistakeTotal.Rows[1].Cells[i].Value = "";
            }
        }

        private void ClearMeasurementEnergyMode()
        {
            for (int i = 0; i < dataGridView_Energy.RowCount; i++)
            {
                // Columns 4..12 hold the eight energy values and the elapsed time. Index, select,
                // front and divider are kept.
                for (int j = 4; j <= 12; j++)
                {
                    dataGridView_Energy[j, i].Value = "";
                }
            }
        }

        private void comboBox_ActiveGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows 4g..4g+3 of the chosen group g are made editable in every column, and all other
            // rows are greyed out.
            for (int i = 0; i < dataGridView_Mistake.Rows.Count; i++)
            {
                if (i >= 4 * comboBox_ActiveGroup.SelectedIndex && i < 4 + 4 * comboBox_ActiveGroup.SelectedIndex)
                {
                    for (int j = 0; j < dataGridView_Mistake.Columns.Count; j++)
                    {
                        EnableCell(dataGridView_Mistake.Rows[i].Cells[j], true);
                    }
                }
                else
                {
                    for (int j = 0; j < dataGridView_Mistake.Columns.Count; j++)
                    {
                        EnableCell(dataGridView_Mistake.Rows[i].Cells[j], false);
                    }
                }
            }
            // Protocol column headers follow the group: "Вход 1".."Вход 4" for group 0 and "Вход
            // 5".."Вход 8" otherwise.
            if (comboBox_ActiveGroup.SelectedIndex == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    dataGridView_ProtocolMistake.Columns[i].HeaderText = string.Format("Вход {0}", i + 1);
                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    dataGridView_ProtocolMistake.Columns[i].HeaderText = string.Format("Вход {0}", i + 5);
                }
            }
        }

        private void dataGridView_Energy_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have index -1 and keep the default painting.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            if (this.dataGridView_Energy.Columns[e.ColumnIndex].Name == "Column_Start")
            {
                // The cell is painted normally, then an 18-by-18 icon is drawn over it. Handled
                // stops the grid from painting the cell again over the icon.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                e.Graphics.DrawImage(global::CE603.Plugin.Properties.Resources.control, e.CellBounds.Left + 1, e.CellBounds.Top + 2, 18, 18);
                e.Handled = true;
            }
            if (this.dataGridView_Energy.Columns[e.ColumnIndex].Name == "Column_Stop")
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                e.Graphics.DrawImage(global::CE603.Plugin.Properties.Resources.control_stop_square, e.CellBounds.Left + 1, e.CellBounds.Top + 2, 18, 18);
                e.Handled = true;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Every second, each active input's elapsed time is written to column 12 as H:MM:SS in
            // its row of the active group. Elapsed.Hours is only the hours component, so whole
            // days are not shown.
            for (int i = 0; i < stopwatches.Length; i++)
            {
                if (activeInputs[i])
                {
                    dataGridView_Energy.Rows[i + 4 * comboBox_ActiveGroup2.SelectedIndex].Cells[12].Value = string.Format("{0}:{1:00}:{2:00}", stopwatches[i].Elapsed.Hours, stopwatches[i].Elapsed.Minutes, stopwatches[i].Elapsed.Seconds);
                }
            }
        }

        private void comboBox_ActiveGroup2_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView_Energy.Rows.Count; i++)
            {
                // Active rows get every column except the last two Start and Stop buttons, which
                // the Start and Stop handlers control. Rows outside the group are greyed out in
                // every column.
                if (i >= 4 * comboBox_ActiveGroup2.SelectedIndex && i < 4 + 4 * comboBox_ActiveGroup2.SelectedIndex)
                {
                    for (int j = 0; j < dataGridView_Energy.Columns.Count - 2; j++)
                    {
                        EnableCell(dataGridView_Energy.Rows[i].Cells[j], true);
                    }
                }
                else
                {
                    for (int j = 0; j < dataGridView_Energy.Columns.Count; j++)
                    {
                        EnableCell(dataGridView_Energy.Rows[i].Cells[j], false);
                    }
                }
            }
        }

        private void textBox_DosingEnergyVal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Разрешает только цифры, запятую и минус
            if ((!Char.IsDigit(e.KeyChar) && (e.KeyChar != '-') && (e.KeyChar != ',')) || ((e.KeyChar == ',') && textBox_DosingEnergyVal.Text.Contains(",")) || ((e.KeyChar == '-') && textBox_DosingEnergyVal.Text.Contains("-")))
                if (e.KeyChar != (char)8)
                    e.Handled = true;

        }

        private void MarkDiscrepancy()
        {
            // Проверка выбранных счётчиков и величин Uном, Iном, Схема включения. Если все одинаковы - ок, иначе - красная рамка
            double bestUnom = -1;
            // The first pass finds the largest Unom and Inom and the highest circuit item index
            // over all eight rows. The second pass marks in pink every value below those maxima
            // and every circuit that differs from the text of the best item.
            double bestIinom = -1;
            double currentVal;
            DataGridViewComboBoxCell circuitCell = (DataGridViewComboBoxCell)dataGridView_Mistake.Rows[0].Cells["Column_Circuit"];  // Схема включения
            int bestSchemaIdx = 0;
            for (int idx = 0; idx < dataGridView_Mistake.RowCount; idx++)
            {
                // Double.Parse is used on the stored text, so Unom and Inom must be numbers in the
                // current culture's format.
                if (dataGridView_Mistake.Rows[idx].Cells["Column_Unom"].Value != null && Double.Parse(dataGridView_Mistake.Rows[idx].Cells["Column_Unom"].Value.ToString()) > bestUnom)
                    bestUnom = Double.Parse(dataGridView_Mistake.Rows[idx].Cells["Column_Unom"].Value.ToString());
                if (dataGridView_Mistake.Rows[idx].Cells["Column_Inom"].Value != null && Double.Parse(dataGridView_Mistake.Rows[idx].Cells["Column_Inom"].Value.ToString()) > bestIinom)
                    bestIinom = Double.Parse(dataGridView_Mistake.Rows[idx].Cells["Column_Inom"].Value.ToString());
                circuitCell = (DataGridViewComboBoxCell)dataGridView_Mistake.Rows[idx].Cells["Column_Circuit"];
                // IndexOf returns the first match. The three identical "1ф2п" items therefore all
                // count as index 0, and only "3ф3п" (3) and "3ф4п" (4) can raise the best index.
                if (circuitCell.Value != null && circuitCell.Items.IndexOf(circuitCell.Value.ToString()) > bestSchemaIdx)
                    bestSchemaIdx = circuitCell.Items.IndexOf(circuitCell.Value.ToString());
            }
            // Теперь зарисовываем те ячейки, что подошли по параметрам
            for (int idx = 0; idx < dataGridView_Mistake.RowCount; idx++)
            {
                circuitCell = (DataGridViewComboBoxCell)dataGridView_Mistake.Rows[idx].Cells["Column_Circuit"];
                if (dataGridView_Mistake.Rows[idx].Cells["Column_Unom"].Value != null && dataGridView_Mistake.Rows[idx].Cells["Column_Unom"].Value.ToString() != string.Empty)
                {
                    currentVal = Double.Parse(dataGridView_Mistake.Rows[idx].Cells["Column_Unom"].Value.ToString());
                    // Example: Unom values 220, 57.7 and 220 make 220 the best, so only the 57.7
                    // cell turns pink.
                    if (currentVal < bestUnom)
                        dataGridView_Mistake.Rows[idx].Cells["Column_Unom"].Style.BackColor = Color.Pink;
                    else
                        dataGridView_Mistake.Rows[idx].Cells["Column_Unom"].Style.BackColor = Color.White;
                }
                if (dataGridView_Mistake.Rows[idx].Cells["Column_Inom"].Value != null && dataGridView_Mistake.Rows[idx].Cells["Column_Inom"].Value.ToString() != string.Empty)
                {
                    currentVal = Double.Parse(dataGridView_Mistake.Rows[idx].Cells["Column_Inom"].Value.ToString());
                    if (currentVal < bestIinom)
                        dataGridView_Mistake.Rows[idx].Cells["Column_Inom"].Style.BackColor = Color.Pink;
                    else
                        dataGridView_Mistake.Rows[idx].Cells["Column_Inom"].Style.BackColor = Color.White;
                }
                if (circuitCell.Value != null && circuitCell.Value.ToString() != string.Empty)
                {
                    if (circuitCell.Value.ToString() != circuitCell.Items[bestSchemaIdx].ToString())
                        circuitCell.Style.BackColor = Color.Pink;
                    else
                        circuitCell.Style.BackColor = Color.White;
                }
            }
        }

        private void RefreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Обновление параметров счётчиков из БД
            if (RefreshMeterParamsFromDB() == false)
                return;

            List<string> meterTypeParams = new List<string>();
            // Rows whose type is still known get their values rewritten from the refreshed data.
            // Rows with a blank or unknown type are not touched.
            for (int row = 0; row < dataGridView_Mistake.RowCount; row++)
            {
                if (dataGridView_Mistake.Rows[row].Cells["Column_MeterType"].Value != null && dataGridView_Mistake.Rows[row].Cells["Column_MeterType"].Value.ToString() != string.Empty &&
                    meterParams.TryGetValue(dataGridView_Mistake.Rows[row].Cells["Column_MeterType"].Value.ToString(), out meterTypeParams))
                {
                    WriteMeterParamsToGrid(row, meterTypeParams);

                }
            }
        }

        private void ToArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Запись результатов погрешности в БД
            DataSet resultDataSet = new DataSet();
            // The whole table is loaded only to give the DataSet the schema needed for NewRow.
            OleDbDataAdapter resultDataAdapter = new OleDbDataAdapter("SELECT * FROM TResultParam", dbConnection);
            // After each Update the inserted row is marked unchanged. The next Update in the loop
            // then inserts only the newly added row.
            resultDataAdapter.AcceptChangesDuringUpdate = true;

            double thisRowSko;
            try
            {
                if (dbConnection.State != ConnectionState.Open)
                    dbConnection.Open();
                resultDataAdapter.Fill(resultDataSet);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Ошибка обращения к БД", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Zapis rezultatov v bazu dannyh
            for (int row = comboBox_ActiveGroup.SelectedIndex * 4; row < comboBox_ActiveGroup.SelectedIndex * 4 + 4; row++)
            {
                if (dataGridView_Mistake.Rows[row].Cells["Column_Mistake"].Value != null && dataGridView_Mistake.Rows[row].Cells["Column_Mistake"].Value.ToString() != string.Empty)
                {
                    // Every column of such a row must be filled. The first empty one stops the
                    // whole export, but rows already inserted stay in the table.
                    for (int col = 0; col < dataGridView_Mistake.ColumnCount; col++)
                    {
                        if (dataGridView_Mistake.Rows[row].Cells[col].Value == null || dataGridView_Mistake.Rows[row].Cells[col].Value.ToString() == string.Empty)
                        {
                            MessageBox.Show(this, String.Format("В строке {0} заполнены не все поля.", row + 1),
                                   "Внимание!",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            if (dbConnection.State == ConnectionState.Open)
                                dbConnection.Close();
                            return;
                        }
                    }

                    DataRow newRow = resultDataSet.Tables[0].NewRow();
                    newRow["PSecIndex"] = GetMeterIndex(dataGridView_Mistake.Rows[row].Cells["Column_MeterType"].Value.ToString());
                    newRow["PNumber"] = dataGridView_Mistake.Rows[row].Cells["Column_MeterNum"].Value.ToString();
                    newRow["PDate"] = DateTime.Now.Date.ToShortDateString();
                    // The time of day is cut at its last '.', so "14:03:27.1234567" is stored as
                    // "14:03:27".
                    newRow["PTime"] = DateTime.Now.TimeOfDay.ToString().Remove(DateTime.Now.TimeOfDay.ToString().LastIndexOf('.'));
                    // Voltages and currents are the values held in dmr when the menu item is
                    // clicked, not those at the time of measurement.
                    newRow["PU1"] = dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_U1];
                    newRow["PU2"] = dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_U2];
                    newRow["PU3"] = dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_U3];
                    newRow["PI1"] = dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_I1];
                    newRow["PI2"] = dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_I2];
                    newRow["PI3"] = dmr.daDeviceMeasureMainParam[(int)DeviceMeasureParam.meas_I3];
                    newRow["PKoef"] = GetPowerFactor(dataGridView_Mistake.Rows[row].Cells["Column_Energy"].Value.ToString());
                    newRow["PTimeMeasure"] = (int)numericUpDown_TimeMeasure.Value;
                    // When there is a protocol, the mean and SKO for this input come from the
                    // totals grid, and the count is the number of protocol rows of the current
                    // series, which all four inputs share. Without a protocol, the single current
                    // error is stored with an SKO of 0.
                    if (dataGridView_ProtocolMistake.RowCount > 0)
                    {
                        newRow["PMistake"] = dataGridView_ProtocolMistakeTotal.Rows[0].Cells[row % 4].Value.ToString();
                        // The count is the number of rows from the series' first row to the end.
                        // For example, 5 rows with the series starting at row 2 give 3.
                        newRow["PMeasNum"] = dataGridView_ProtocolMistake.RowCount - dataGridMistakeProtocolFirstRow;
                        // Blank totals fail to parse and are stored as an SKO of 0.
                        newRow["PSKO"] = Double.TryParse(dataGridView_ProtocolMistakeTotal.Rows[1].Cells[row % 4].Value.ToString(), out thisRowSko) ? thisRowSko : 0;
                    }
                    else
                    {
                        newRow["PMistake"] = dataGridView_Mistake.Rows[row].Cells["Column_Mistake"].Value.ToString();
                        newRow["PMeasNum"] = 1;
                        newRow["PSKO"] = 0;
                    }
                    resultDataSet.Tables[0].Rows.Add(newRow);
                    DataRow insertedRow = resultDataSet.Tables[0].Rows[resultDataSet.Tables[0].Rows.Count - 1];
                    // OLE DB binds '?' parameters by position, not by name. The parameters must
                    // therefore be added in the same order as the columns listed in the INSERT.
                    resultDataAdapter.InsertCommand = new OleDbCommand("INSERT INTO TResultParam (PSecIndex, PNumber, PDate, PTime, PU1, PU2, PU3, PI1, PI2, PI3, PKoef, PTimeMeasure, PMistake, PSKO, PMeasNum)" +
                        "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)");
                    foreach (string column in new string[] { "PSecIndex", "PNumber", "PDate", "PTime", "PU1", "PU2", "PU3", "PI1", "PI2", "PI3", "PKoef", "PTimeMeasure", "PMistake", "PSKO", "PMeasNum" })
                        resultDataAdapter.InsertCommand.Parameters.AddWithValue(column, insertedRow[column]);
                    try
                    {
                        resultDataAdapter.InsertCommand.Connection = dbConnection;
                        // Update runs the insert for the row in the Added state.
                        resultDataAdapter.Update(resultDataSet);
                    }
                    catch (Exception insExc)
                    {
                        // On an insert error the rest of the group is skipped.
                        MessageBox.Show(insExc.Message);
                        if (dbConnection.State == ConnectionState.Open)
                            dbConnection.Close();
                        break;
                    }
                }
            }
            if (dbConnection.State == ConnectionState.Open)
                dbConnection.Close();
        }

        /// <summary>
        /// Извлекает значение соответствующее тип. Сделано спец. для БД в этом проекте
        /// </summary>
        private int GetMeterIndex(string meterType)
        {
            // Считывание таблицы с результатами
            DataSet queryResult = new DataSet();
            // Looks up PIndex for the type with a parameterized query. The connection is left open
            // for the caller, and ToArchive closes it at the end. Returns -1 after a message if
            // the query fails.
            OleDbDataAdapter queryAdapter = new OleDbDataAdapter("SELECT PIndex FROM MeterType WHERE PType=?", dbConnection);
            queryAdapter.SelectCommand.Parameters.AddWithValue("PType", meterType);
            try
            {
                if (dbConnection.State != ConnectionState.Open)
                    dbConnection.Open();
                queryAdapter.Fill(queryResult);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Ошибка обращения к БД", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }

            // The first row's first column is parsed as an integer, so the type must exist in
            // MeterType.
            return Int32.Parse(queryResult.Tables[0].Rows[0][0].ToString());
        }

        private string GetPowerFactor(string energy)
        {
            int energyIdx = 0;
            double energyVal = -100500.0;
            // An unknown name leaves the index at 0, which selects the active-energy coefficient.
            for (int i = 0; i < energyNameArray.Length; i++)
                if (energyNameArray[i] == energy)
                    energyIdx = i;
            // Each of the eight indices reads one power coefficient from dmr's network-quality
            // array. The value is returned as text with three decimals.
            switch (energyIdx)
            {
                case 0:
                    energyVal = dmr.daDeviceMeasureNetworkQualityParam[(int)NetworkQualityParam.nqlt_PowerCoef_P];
                    break;
                case 1:
                    energyVal = dmr.daDeviceMeasureNetworkQualityParam[(int)NetworkQualityParam.nqlt_PowerCoef_QPV];
                    break;
                case 2:
                    energyVal = dmr.daDeviceMeasureNetworkQualityParam[(int)NetworkQualityParam.nqlt_PowerCoef_QPIF];
                    break;
                case 3:
                    energyVal = dmr.daDeviceMeasureNetworkQualityParam[(int)NetworkQualityParam.nqlt_PowerCoef_QD];
                    break;
                case 4:
                    energyVal = dmr.daDeviceMeasureNetworkQualityParam[(int)NetworkQualityParam.nqlt_PowerCoef_QNT];
                    break;
                case 5:
                    energyVal = dmr.daDeviceMeasureNetworkQualityParam[(int)NetworkQualityParam.nqlt_PowerCoef_QHARM];
                    break;
                case 6:
                    energyVal = dmr.daDeviceMeasureNetworkQualityParam[(int)NetworkQualityParam.nqlt_PowerCoef_QDINT];
                    break;
                case 7:
                    energyVal = dmr.daDeviceMeasureNetworkQualityParam[(int)NetworkQualityParam.nqlt_PowerCoef_P];
                    break;
            }
            return energyVal.ToString("F3");
        }

        private void DatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The program is started by file name alone. If it cannot be found, the message
                // shows the error text followed by that name.
                Process.Start("BaseCE603.exe");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("{0} : BaseCE603.exe", ex.Message), "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void tabControl_Modes_Selected(object sender, TabControlEventArgs e)
        {
            // The Data menu is shown only on the error tab, because refresh and archive work on
            // the error grid.
            if (e.TabPage == tabControl_Modes.TabPages["tabPage_ModeMistake"])
            {
                toolStripDropDownButton_Data.Visible = true;
            }
            else
                toolStripDropDownButton_Data.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The timer is not in components, so it has to be disposed separately.
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The code elsewhere relies on several designer settings: the
        /// measuring time's minimum of 3, the dosing bar's Maximum of 10000, the Stop button
        /// starting disabled, and the column order of both grids. In the error grid, column 4 is
        /// meter type. In the energy grid, columns 4..11 are values, 12 is time, and the last two
        /// are Start and Stop.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdditionalModes));
            this.tabControl_Modes = new System.Windows.Forms.TabControl();
            this.tabPage_ModeMistake = new System.Windows.Forms.TabPage();
            this.panel_ProtocolMistake = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataGridView_ProtocolMistake = new System.Windows.Forms.DataGridView();
            this.Column_Input1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Input2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Input3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Input4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridView_ProtocolMistakeTotal = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button_ClearProtocol = new System.Windows.Forms.Button();
            this.checkBox_ProtocolMistake = new System.Windows.Forms.CheckBox();
            this.dataGridView_Mistake = new System.Windows.Forms.DataGridView();
            this.Column_Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_Delim = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_Front = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_MeterType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_MeterNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Reduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_MeterClass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Unom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Inom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Circuit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_Energy = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_Progress = new DataGridViewProgress.DataGridViewProgressColumn();
            this.Column_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Mistake = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox_ActiveGroup = new System.Windows.Forms.ComboBox();
            this.numericUpDown_TimeMeasure = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage_EnergyMeasure = new System.Windows.Forms.TabPage();
            this.dataGridView_Energy = new System.Windows.Forms.DataGridView();
            this.Column_Index2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Select2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_Front2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_Delim2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_Pt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Qpv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Qgeom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Qsdv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Qnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Qharm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Qint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_St = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Time2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Start = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Column_Stop = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboBox_Duplication = new System.Windows.Forms.ComboBox();
            this.comboBox_ActiveGroup2 = new System.Windows.Forms.ComboBox();
            this.tabPage_DosingEnergy = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.progressBar_DosingProgress = new System.Windows.Forms.ProgressBar();
            this.label_DosingTime = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label_DosingVal = new System.Windows.Forms.Label();
            this.button_DosingStart = new System.Windows.Forms.Button();
            this.groupBox_Params = new System.Windows.Forms.GroupBox();
            this.textBox_DosingEnergyVal = new System.Windows.Forms.TextBox();
            this.comboBox_DosingPowerType = new System.Windows.Forms.ComboBox();
            this.comboBox_DosingModeParams = new System.Windows.Forms.ComboBox();
            this.textBox_EnergyQuantity = new System.Windows.Forms.TextBox();
            this.textBox_PowerType = new System.Windows.Forms.TextBox();
            this.textBox_ModeParams = new System.Windows.Forms.TextBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_AddModeStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AddModeStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton_Data = new System.Windows.Forms.ToolStripDropDownButton();
            this.RefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewProgressColumn1 = new DataGridViewProgress.DataGridViewProgressColumn();
            this.tabControl_Modes.SuspendLayout();
            this.tabPage_ModeMistake.SuspendLayout();
            this.panel_ProtocolMistake.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ProtocolMistake)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ProtocolMistakeTotal)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Mistake)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimeMeasure)).BeginInit();
            this.tabPage_EnergyMeasure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Energy)).BeginInit();
            this.panel3.SuspendLayout();
            this.tabPage_DosingEnergy.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox_Params.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Modes
            // 
            this.tabControl_Modes.Controls.Add(this.tabPage_ModeMistake);
            this.tabControl_Modes.Controls.Add(this.tabPage_EnergyMeasure);
            this.tabControl_Modes.Controls.Add(this.tabPage_DosingEnergy);
            this.tabControl_Modes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Modes.Location = new System.Drawing.Point(0, 25);
            this.tabControl_Modes.Name = "tabControl_Modes";
            this.tabControl_Modes.SelectedIndex = 0;
            this.tabControl_Modes.Size = new System.Drawing.Size(686, 546);
            this.tabControl_Modes.TabIndex = 0;
            this.tabControl_Modes.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Modes_Selected);
            // 
            // tabPage_ModeMistake
            // 
            this.tabPage_ModeMistake.Controls.Add(this.panel_ProtocolMistake);
            this.tabPage_ModeMistake.Controls.Add(this.dataGridView_Mistake);
            this.tabPage_ModeMistake.Controls.Add(this.panel1);
            this.tabPage_ModeMistake.Location = new System.Drawing.Point(4, 22);
            this.tabPage_ModeMistake.Name = "tabPage_ModeMistake";
            this.tabPage_ModeMistake.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_ModeMistake.Size = new System.Drawing.Size(678, 520);
            this.tabPage_ModeMistake.TabIndex = 0;
            this.tabPage_ModeMistake.Text = "Измерение погрешности";
            this.tabPage_ModeMistake.UseVisualStyleBackColor = true;
            // 
            // panel_ProtocolMistake
            // 
            this.panel_ProtocolMistake.Controls.Add(this.groupBox1);
            this.panel_ProtocolMistake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ProtocolMistake.Location = new System.Drawing.Point(3, 288);
            this.panel_ProtocolMistake.Name = "panel_ProtocolMistake";
            this.panel_ProtocolMistake.Size = new System.Drawing.Size(672, 229);
            this.panel_ProtocolMistake.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridView_ProtocolMistake);
            this.groupBox1.Controls.Add(this.dataGridView_ProtocolMistakeTotal);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(672, 229);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Протоколирование";
            // 
            // dataGridView_ProtocolMistake
            // 
            this.dataGridView_ProtocolMistake.AllowUserToAddRows = false;
            this.dataGridView_ProtocolMistake.AllowUserToDeleteRows = false;
            this.dataGridView_ProtocolMistake.AllowUserToResizeColumns = false;
            this.dataGridView_ProtocolMistake.AllowUserToResizeRows = false;
            this.dataGridView_ProtocolMistake.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_ProtocolMistake.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView_ProtocolMistake.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_ProtocolMistake.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_ProtocolMistake.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_ProtocolMistake.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Input1,
            this.Column_Input2,
            this.Column_Input3,
            this.Column_Input4});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_ProtocolMistake.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_ProtocolMistake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_ProtocolMistake.Location = new System.Drawing.Point(3, 16);
            this.dataGridView_ProtocolMistake.MultiSelect = false;
            this.dataGridView_ProtocolMistake.Name = "dataGridView_ProtocolMistake";
            this.dataGridView_ProtocolMistake.ReadOnly = true;
            this.dataGridView_ProtocolMistake.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView_ProtocolMistake.RowTemplate.Height = 18;
            this.dataGridView_ProtocolMistake.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_ProtocolMistake.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView_ProtocolMistake.Size = new System.Drawing.Size(428, 170);
            this.dataGridView_ProtocolMistake.TabIndex = 0;
            this.dataGridView_ProtocolMistake.RowHeadersWidthChanged += new System.EventHandler(this.dataGridView_ProtocolMistake_RowHeadersWidthChanged);
            // 
            // Column_Input1
            // 
            this.Column_Input1.HeaderText = "Вход 1";
            this.Column_Input1.Name = "Column_Input1";
            this.Column_Input1.ReadOnly = true;
            this.Column_Input1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Input1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Input2
            // 
            this.Column_Input2.HeaderText = "Вход 2";
            this.Column_Input2.Name = "Column_Input2";
            this.Column_Input2.ReadOnly = true;
            this.Column_Input2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Input2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Input3
            // 
            this.Column_Input3.HeaderText = "Вход 3";
            this.Column_Input3.Name = "Column_Input3";
            this.Column_Input3.ReadOnly = true;
            this.Column_Input3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Input3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Input4
            // 
            this.Column_Input4.HeaderText = "Вход 4";
            this.Column_Input4.Name = "Column_Input4";
            this.Column_Input4.ReadOnly = true;
            this.Column_Input4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Input4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridView_ProtocolMistakeTotal
            // 
            this.dataGridView_ProtocolMistakeTotal.AllowUserToAddRows = false;
            this.dataGridView_ProtocolMistakeTotal.AllowUserToDeleteRows = false;
            this.dataGridView_ProtocolMistakeTotal.AllowUserToResizeColumns = false;
            this.dataGridView_ProtocolMistakeTotal.AllowUserToResizeRows = false;
            this.dataGridView_ProtocolMistakeTotal.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_ProtocolMistakeTotal.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_ProtocolMistakeTotal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView_ProtocolMistakeTotal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_ProtocolMistakeTotal.ColumnHeadersVisible = false;
            this.dataGridView_ProtocolMistakeTotal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_ProtocolMistakeTotal.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView_ProtocolMistakeTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridView_ProtocolMistakeTotal.Location = new System.Drawing.Point(3, 186);
            this.dataGridView_ProtocolMistakeTotal.MultiSelect = false;
            this.dataGridView_ProtocolMistakeTotal.Name = "dataGridView_ProtocolMistakeTotal";
            this.dataGridView_ProtocolMistakeTotal.ReadOnly = true;
            this.dataGridView_ProtocolMistakeTotal.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_ProtocolMistakeTotal.RowTemplate.Height = 18;
            this.dataGridView_ProtocolMistakeTotal.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridView_ProtocolMistakeTotal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView_ProtocolMistakeTotal.Size = new System.Drawing.Size(428, 40);
            this.dataGridView_ProtocolMistakeTotal.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Вход 1";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Вход 2";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Вход 3";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Вход 4";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button_ClearProtocol);
            this.panel2.Controls.Add(this.checkBox_ProtocolMistake);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(431, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(238, 210);
            this.panel2.TabIndex = 1;
            // 
            // button_ClearProtocol
            // 
            this.button_ClearProtocol.Location = new System.Drawing.Point(18, 42);
            this.button_ClearProtocol.Name = "button_ClearProtocol";
            this.button_ClearProtocol.Size = new System.Drawing.Size(107, 23);
            this.button_ClearProtocol.TabIndex = 2;
            this.button_ClearProtocol.Text = "Очистить";
            this.button_ClearProtocol.UseVisualStyleBackColor = true;
            this.button_ClearProtocol.Click += new System.EventHandler(this.button_ClearProtocol_Click);
            // 
            // checkBox_ProtocolMistake
            // 
            this.checkBox_ProtocolMistake.AutoSize = true;
            this.checkBox_ProtocolMistake.Location = new System.Drawing.Point(18, 13);
            this.checkBox_ProtocolMistake.Name = "checkBox_ProtocolMistake";
            this.checkBox_ProtocolMistake.Size = new System.Drawing.Size(116, 17);
            this.checkBox_ProtocolMistake.TabIndex = 1;
            this.checkBox_ProtocolMistake.Text = "Протоколировать";
            this.checkBox_ProtocolMistake.UseVisualStyleBackColor = true;
            this.checkBox_ProtocolMistake.CheckedChanged += new System.EventHandler(this.checkBox_ProtocolMistake_CheckedChanged);
            // 
            // dataGridView_Mistake
            // 
            this.dataGridView_Mistake.AllowUserToAddRows = false;
            this.dataGridView_Mistake.AllowUserToDeleteRows = false;
            this.dataGridView_Mistake.AllowUserToResizeRows = false;
            this.dataGridView_Mistake.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Mistake.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridView_Mistake.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Mistake.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Index,
            this.Column_Select,
            this.Column_Delim,
            this.Column_Front,
            this.Column_MeterType,
            this.Column_MeterNum,
            this.Column_Reduct,
            this.Column_MeterClass,
            this.Column_Unom,
            this.Column_Inom,
            this.Column_Circuit,
            this.Column_Energy,
            this.Column_Progress,
            this.Column_Time,
            this.Column_Mistake});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_Mistake.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridView_Mistake.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView_Mistake.Location = new System.Drawing.Point(3, 61);
            this.dataGridView_Mistake.MultiSelect = false;
            this.dataGridView_Mistake.Name = "dataGridView_Mistake";
            this.dataGridView_Mistake.RowHeadersVisible = false;
            this.dataGridView_Mistake.Size = new System.Drawing.Size(672, 227);
            this.dataGridView_Mistake.TabIndex = 0;
            this.dataGridView_Mistake.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Mistake_CellValueChanged);
            // 
            // Column_Index
            // 
            this.Column_Index.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Index.FillWeight = 20F;
            this.Column_Index.HeaderText = "Вход";
            this.Column_Index.Name = "Column_Index";
            this.Column_Index.ReadOnly = true;
            this.Column_Index.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Index.Width = 40;
            // 
            // Column_Select
            // 
            this.Column_Select.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Select.FillWeight = 20F;
            this.Column_Select.HeaderText = "Выбор";
            this.Column_Select.Name = "Column_Select";
            this.Column_Select.Width = 40;
            // 
            // Column_Delim
            // 
            this.Column_Delim.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Delim.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column_Delim.FillWeight = 20F;
            this.Column_Delim.HeaderText = "Делитель";
            this.Column_Delim.Name = "Column_Delim";
            this.Column_Delim.Width = 60;
            // 
            // Column_Front
            // 
            this.Column_Front.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Front.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column_Front.FillWeight = 30F;
            this.Column_Front.HeaderText = "Фронт";
            this.Column_Front.Items.AddRange(new object[] {
            "Передний",
            "Задний"});
            this.Column_Front.Name = "Column_Front";
            this.Column_Front.Width = 80;
            // 
            // Column_MeterType
            // 
            this.Column_MeterType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column_MeterType.HeaderText = "Тип счетчика";
            this.Column_MeterType.Name = "Column_MeterType";
            this.Column_MeterType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column_MeterNum
            // 
            this.Column_MeterNum.HeaderText = "Номер";
            this.Column_MeterNum.Name = "Column_MeterNum";
            // 
            // Column_Reduct
            // 
            this.Column_Reduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Reduct.FillWeight = 28.02316F;
            this.Column_Reduct.HeaderText = "А, имп/кВт(квар)час";
            this.Column_Reduct.Name = "Column_Reduct";
            this.Column_Reduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Reduct.Width = 80;
            // 
            // Column_MeterClass
            // 
            this.Column_MeterClass.HeaderText = "Класс";
            this.Column_MeterClass.Name = "Column_MeterClass";
            this.Column_MeterClass.ReadOnly = true;
            // 
            // Column_Unom
            // 
            this.Column_Unom.HeaderText = "Uном., В";
            this.Column_Unom.Name = "Column_Unom";
            this.Column_Unom.ReadOnly = true;
            // 
            // Column_Inom
            // 
            this.Column_Inom.HeaderText = "Iном., А";
            this.Column_Inom.Name = "Column_Inom";
            this.Column_Inom.ReadOnly = true;
            // 
            // Column_Circuit
            // 
            this.Column_Circuit.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column_Circuit.HeaderText = "Схема";
            this.Column_Circuit.Items.AddRange(new object[] {
            "1ф2п",
            "1ф2п",
            "1ф2п",
            "3ф3п",
            "3ф4п"});
            this.Column_Circuit.Name = "Column_Circuit";
            this.Column_Circuit.ReadOnly = true;
            this.Column_Circuit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column_Energy
            // 
            this.Column_Energy.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column_Energy.FillWeight = 70F;
            this.Column_Energy.HeaderText = "Вид энергии";
            this.Column_Energy.Name = "Column_Energy";
            // 
            // Column_Progress
            // 
            this.Column_Progress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Progress.FillWeight = 35.02895F;
            this.Column_Progress.HeaderText = "Прогресс";
            this.Column_Progress.Name = "Column_Progress";
            this.Column_Progress.ProgressBarColor = System.Drawing.Color.LightSteelBlue;
            this.Column_Progress.ReadOnly = true;
            this.Column_Progress.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Progress.Width = 60;
            // 
            // Column_Time
            // 
            this.Column_Time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Time.FillWeight = 28.02316F;
            this.Column_Time.HeaderText = "Время";
            this.Column_Time.Name = "Column_Time";
            this.Column_Time.ReadOnly = true;
            this.Column_Time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Time.Width = 60;
            // 
            // Column_Mistake
            // 
            this.Column_Mistake.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Mistake.FillWeight = 28.02316F;
            this.Column_Mistake.HeaderText = "Погр., %";
            this.Column_Mistake.Name = "Column_Mistake";
            this.Column_Mistake.ReadOnly = true;
            this.Column_Mistake.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Mistake.Width = 60;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBox_ActiveGroup);
            this.panel1.Controls.Add(this.numericUpDown_TimeMeasure);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(672, 58);
            this.panel1.TabIndex = 1;
            // 
            // comboBox_ActiveGroup
            // 
            this.comboBox_ActiveGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ActiveGroup.FormattingEnabled = true;
            this.comboBox_ActiveGroup.Items.AddRange(new object[] {
            "Группа 1 (1-4)",
            "Группа 2 (5-8)"});
            this.comboBox_ActiveGroup.Location = new System.Drawing.Point(217, 32);
            this.comboBox_ActiveGroup.Name = "comboBox_ActiveGroup";
            this.comboBox_ActiveGroup.Size = new System.Drawing.Size(126, 21);
            this.comboBox_ActiveGroup.TabIndex = 3;
            this.comboBox_ActiveGroup.SelectedIndexChanged += new System.EventHandler(this.comboBox_ActiveGroup_SelectedIndexChanged);
            // 
            // numericUpDown_TimeMeasure
            // 
            this.numericUpDown_TimeMeasure.Location = new System.Drawing.Point(217, 8);
            this.numericUpDown_TimeMeasure.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDown_TimeMeasure.Name = "numericUpDown_TimeMeasure";
            this.numericUpDown_TimeMeasure.Size = new System.Drawing.Size(126, 20);
            this.numericUpDown_TimeMeasure.TabIndex = 2;
            this.numericUpDown_TimeMeasure.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Активная группа входов";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(195, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Время измерения погрешности, сек.";
            // 
            // tabPage_EnergyMeasure
            // 
            this.tabPage_EnergyMeasure.Controls.Add(this.dataGridView_Energy);
            this.tabPage_EnergyMeasure.Controls.Add(this.panel3);
            this.tabPage_EnergyMeasure.Location = new System.Drawing.Point(4, 22);
            this.tabPage_EnergyMeasure.Name = "tabPage_EnergyMeasure";
            this.tabPage_EnergyMeasure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_EnergyMeasure.Size = new System.Drawing.Size(678, 520);
            this.tabPage_EnergyMeasure.TabIndex = 1;
            this.tabPage_EnergyMeasure.Text = "Измерение энергии";
            this.tabPage_EnergyMeasure.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Energy
            // 
            this.dataGridView_Energy.AllowUserToAddRows = false;
            this.dataGridView_Energy.AllowUserToDeleteRows = false;
            this.dataGridView_Energy.AllowUserToResizeColumns = false;
            this.dataGridView_Energy.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Energy.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_Energy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Energy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Index2,
            this.Column_Select2,
            this.Column_Front2,
            this.Column_Delim2,
            this.Column_Pt,
            this.Column_Qpv,
            this.Column_Qgeom,
            this.Column_Qsdv,
            this.Column_Qnt,
            this.Column_Qharm,
            this.Column_Qint,
            this.Column_St,
            this.Column_Time2,
            this.Column_Start,
            this.Column_Stop});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_Energy.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView_Energy.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView_Energy.Location = new System.Drawing.Point(3, 38);
            this.dataGridView_Energy.MultiSelect = false;
            this.dataGridView_Energy.Name = "dataGridView_Energy";
            this.dataGridView_Energy.RowHeadersVisible = false;
            this.dataGridView_Energy.Size = new System.Drawing.Size(672, 227);
            this.dataGridView_Energy.TabIndex = 3;
            this.dataGridView_Energy.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_Energy_CellPainting);
            // 
            // Column_Index2
            // 
            this.Column_Index2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Index2.FillWeight = 5F;
            this.Column_Index2.HeaderText = "Вход";
            this.Column_Index2.Name = "Column_Index2";
            this.Column_Index2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Index2.Width = 40;
            // 
            // Column_Select2
            // 
            this.Column_Select2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Select2.FillWeight = 20F;
            this.Column_Select2.HeaderText = "Выбор";
            this.Column_Select2.Name = "Column_Select2";
            this.Column_Select2.Width = 40;
            // 
            // Column_Front2
            // 
            this.Column_Front2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Front2.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column_Front2.FillWeight = 30F;
            this.Column_Front2.HeaderText = "Фронт";
            this.Column_Front2.Items.AddRange(new object[] {
            "Передний",
            "Задний"});
            this.Column_Front2.Name = "Column_Front2";
            this.Column_Front2.Width = 80;
            // 
            // Column_Delim2
            // 
            this.Column_Delim2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Delim2.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column_Delim2.FillWeight = 20F;
            this.Column_Delim2.HeaderText = "Делитель";
            this.Column_Delim2.Name = "Column_Delim2";
            this.Column_Delim2.Width = 60;
            // 
            // Column_Pt
            // 
            this.Column_Pt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Pt.HeaderText = "P∙t, Вт∙ч";
            this.Column_Pt.Name = "Column_Pt";
            // 
            // Column_Qpv
            // 
            this.Column_Qpv.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Qpv.HeaderText = "Qпв∙t, ВАР∙ч";
            this.Column_Qpv.Name = "Column_Qpv";
            // 
            // Column_Qgeom
            // 
            this.Column_Qgeom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Qgeom.HeaderText = "Qгеом∙t, ВАР∙ч";
            this.Column_Qgeom.Name = "Column_Qgeom";
            // 
            // Column_Qsdv
            // 
            this.Column_Qsdv.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Qsdv.HeaderText = "Qсдв∙t, ВАР∙ч";
            this.Column_Qsdv.Name = "Column_Qsdv";
            // 
            // Column_Qnt
            // 
            this.Column_Qnt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Qnt.HeaderText = "Qнт∙t, ВАР∙ч";
            this.Column_Qnt.Name = "Column_Qnt";
            // 
            // Column_Qharm
            // 
            this.Column_Qharm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Qharm.HeaderText = "Qгарм∙t, ВАР∙ч";
            this.Column_Qharm.Name = "Column_Qharm";
            // 
            // Column_Qint
            // 
            this.Column_Qint.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Qint.HeaderText = "Qинт∙t, ВАР∙ч";
            this.Column_Qint.Name = "Column_Qint";
            // 
            // Column_St
            // 
            this.Column_St.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_St.HeaderText = "S∙t, В∙А";
            this.Column_St.Name = "Column_St";
            // 
            // Column_Time2
            // 
            this.Column_Time2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Time2.HeaderText = "Время";
            this.Column_Time2.Name = "Column_Time2";
            // 
            // Column_Start
            // 
            this.Column_Start.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Start.FillWeight = 20F;
            this.Column_Start.HeaderText = "";
            this.Column_Start.Name = "Column_Start";
            this.Column_Start.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Start.Width = 20;
            // 
            // Column_Stop
            // 
            this.Column_Stop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Stop.FillWeight = 20F;
            this.Column_Stop.HeaderText = "";
            this.Column_Stop.Name = "Column_Stop";
            this.Column_Stop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Stop.Width = 20;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.comboBox_Duplication);
            this.panel3.Controls.Add(this.comboBox_ActiveGroup2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(672, 35);
            this.panel3.TabIndex = 2;
            // 
            // comboBox_Duplication
            // 
            this.comboBox_Duplication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Duplication.FormattingEnabled = true;
            this.comboBox_Duplication.Items.AddRange(new object[] {
            "Дублирование на выходе событий от 1-го измерительного канала",
            "Дублирование на выходе событий от 2-го измерительного канала",
            "Дублирование на выходе событий от 3-го измерительного канала",
            "Дублирование на выходе событий от 4-го измерительного канала",
            "Без дублирования событий на выходе"});
            this.comboBox_Duplication.Location = new System.Drawing.Point(152, 7);
            this.comboBox_Duplication.Name = "comboBox_Duplication";
            this.comboBox_Duplication.Size = new System.Drawing.Size(369, 21);
            this.comboBox_Duplication.TabIndex = 4;
            // 
            // comboBox_ActiveGroup2
            // 
            this.comboBox_ActiveGroup2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ActiveGroup2.FormattingEnabled = true;
            this.comboBox_ActiveGroup2.Items.AddRange(new object[] {
            "Группа 1 (1-4 входы)",
            "Группа 2 (5-8 входы)"});
            this.comboBox_ActiveGroup2.Location = new System.Drawing.Point(5, 7);
            this.comboBox_ActiveGroup2.Name = "comboBox_ActiveGroup2";
            this.comboBox_ActiveGroup2.Size = new System.Drawing.Size(126, 21);
            this.comboBox_ActiveGroup2.TabIndex = 3;
            this.comboBox_ActiveGroup2.SelectedIndexChanged += new System.EventHandler(this.comboBox_ActiveGroup2_SelectedIndexChanged);
            // 
            // tabPage_DosingEnergy
            // 
            this.tabPage_DosingEnergy.Controls.Add(this.groupBox3);
            this.tabPage_DosingEnergy.Controls.Add(this.groupBox2);
            this.tabPage_DosingEnergy.Controls.Add(this.groupBox_Params);
            this.tabPage_DosingEnergy.Location = new System.Drawing.Point(4, 22);
            this.tabPage_DosingEnergy.Name = "tabPage_DosingEnergy";
            this.tabPage_DosingEnergy.Size = new System.Drawing.Size(678, 520);
            this.tabPage_DosingEnergy.TabIndex = 2;
            this.tabPage_DosingEnergy.Text = "Дозирование энергии";
            this.tabPage_DosingEnergy.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.progressBar_DosingProgress);
            this.groupBox3.Controls.Add(this.label_DosingTime);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 201);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(678, 65);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // progressBar_DosingProgress
            // 
            this.progressBar_DosingProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.progressBar_DosingProgress.Location = new System.Drawing.Point(7, 36);
            this.progressBar_DosingProgress.Maximum = 10000;
            this.progressBar_DosingProgress.Name = "progressBar_DosingProgress";
            this.progressBar_DosingProgress.Size = new System.Drawing.Size(663, 23);
            this.progressBar_DosingProgress.TabIndex = 1;
            // 
            // label_DosingTime
            // 
            this.label_DosingTime.AutoSize = true;
            this.label_DosingTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_DosingTime.Location = new System.Drawing.Point(6, 16);
            this.label_DosingTime.Name = "label_DosingTime";
            this.label_DosingTime.Size = new System.Drawing.Size(222, 16);
            this.label_DosingTime.TabIndex = 0;
            this.label_DosingTime.Text = "Оставшееся время:    00:00:00";
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox2.Controls.Add(this.label_DosingVal);
            this.groupBox2.Controls.Add(this.button_DosingStart);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 101);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(678, 100);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // label_DosingVal
            // 
            this.label_DosingVal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_DosingVal.BackColor = System.Drawing.Color.PapayaWhip;
            this.label_DosingVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_DosingVal.Location = new System.Drawing.Point(96, 19);
            this.label_DosingVal.Name = "label_DosingVal";
            this.label_DosingVal.Size = new System.Drawing.Size(574, 67);
            this.label_DosingVal.TabIndex = 1;
            this.label_DosingVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_DosingStart
            // 
            this.button_DosingStart.Enabled = false;
            this.button_DosingStart.Location = new System.Drawing.Point(7, 19);
            this.button_DosingStart.Name = "button_DosingStart";
            this.button_DosingStart.Size = new System.Drawing.Size(83, 67);
            this.button_DosingStart.TabIndex = 0;
            this.button_DosingStart.Text = "Старт";
            this.button_DosingStart.UseVisualStyleBackColor = true;
            // 
            // groupBox_Params
            // 
            this.groupBox_Params.Controls.Add(this.textBox_DosingEnergyVal);
            this.groupBox_Params.Controls.Add(this.comboBox_DosingPowerType);
            this.groupBox_Params.Controls.Add(this.comboBox_DosingModeParams);
            this.groupBox_Params.Controls.Add(this.textBox_EnergyQuantity);
            this.groupBox_Params.Controls.Add(this.textBox_PowerType);
            this.groupBox_Params.Controls.Add(this.textBox_ModeParams);
            this.groupBox_Params.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_Params.Location = new System.Drawing.Point(0, 0);
            this.groupBox_Params.Name = "groupBox_Params";
            this.groupBox_Params.Size = new System.Drawing.Size(678, 101);
            this.groupBox_Params.TabIndex = 0;
            this.groupBox_Params.TabStop = false;
            this.groupBox_Params.Text = "Параметры";
            // 
            // textBox_DosingEnergyVal
            // 
            this.textBox_DosingEnergyVal.Location = new System.Drawing.Point(139, 72);
            this.textBox_DosingEnergyVal.Name = "textBox_DosingEnergyVal";
            this.textBox_DosingEnergyVal.Size = new System.Drawing.Size(298, 20);
            this.textBox_DosingEnergyVal.TabIndex = 5;
            this.textBox_DosingEnergyVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_DosingEnergyVal_KeyPress);
            // 
            // comboBox_DosingPowerType
            // 
            this.comboBox_DosingPowerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DosingPowerType.FormattingEnabled = true;
            this.comboBox_DosingPowerType.Items.AddRange(new object[] {
            "Активная мощность",
            "Полная мощность",
            "Реакт. мощн. \'по геометрическому методу\'",
            "Реакт. мощн. \'по перекрестному включению\'",
            "Реакт. мощн. \'по методу сдвига на 1/4 периода\'",
            "Реакт. мощн. \'по методу сдвига с интегрированием\'",
            "Реакт. мощн. \'по методу с иск. нул. точкой\'"});
            this.comboBox_DosingPowerType.Location = new System.Drawing.Point(139, 45);
            this.comboBox_DosingPowerType.Name = "comboBox_DosingPowerType";
            this.comboBox_DosingPowerType.Size = new System.Drawing.Size(299, 21);
            this.comboBox_DosingPowerType.TabIndex = 4;
            // 
            // comboBox_DosingModeParams
            // 
            this.comboBox_DosingModeParams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DosingModeParams.FormattingEnabled = true;
            this.comboBox_DosingModeParams.Items.AddRange(new object[] {
            "Без разрыва цепи тока",
            "С разрывом цепи тока"});
            this.comboBox_DosingModeParams.Location = new System.Drawing.Point(139, 20);
            this.comboBox_DosingModeParams.Name = "comboBox_DosingModeParams";
            this.comboBox_DosingModeParams.Size = new System.Drawing.Size(299, 21);
            this.comboBox_DosingModeParams.TabIndex = 3;
            // 
            // textBox_EnergyQuantity
            // 
            this.textBox_EnergyQuantity.BackColor = System.Drawing.Color.PapayaWhip;
            this.textBox_EnergyQuantity.Location = new System.Drawing.Point(7, 72);
            this.textBox_EnergyQuantity.Name = "textBox_EnergyQuantity";
            this.textBox_EnergyQuantity.Size = new System.Drawing.Size(126, 20);
            this.textBox_EnergyQuantity.TabIndex = 2;
            this.textBox_EnergyQuantity.Text = "Количество энергии:";
            // 
            // textBox_PowerType
            // 
            this.textBox_PowerType.BackColor = System.Drawing.Color.PapayaWhip;
            this.textBox_PowerType.Location = new System.Drawing.Point(7, 46);
            this.textBox_PowerType.Name = "textBox_PowerType";
            this.textBox_PowerType.Size = new System.Drawing.Size(126, 20);
            this.textBox_PowerType.TabIndex = 1;
            this.textBox_PowerType.Text = "Тип мощности:";
            // 
            // textBox_ModeParams
            // 
            this.textBox_ModeParams.BackColor = System.Drawing.Color.PapayaWhip;
            this.textBox_ModeParams.Location = new System.Drawing.Point(7, 20);
            this.textBox_ModeParams.Name = "textBox_ModeParams";
            this.textBox_ModeParams.Size = new System.Drawing.Size(126, 20);
            this.textBox_ModeParams.TabIndex = 0;
            this.textBox_ModeParams.Text = "Параметры режима:";
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_AddModeStart,
            this.toolStripButton_AddModeStop,
            this.toolStripDropDownButton_Data});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(686, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripButton_AddModeStart
            // 
            this.toolStripButton_AddModeStart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AddModeStart.Image")));
            this.toolStripButton_AddModeStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AddModeStart.Name = "toolStripButton_AddModeStart";
            this.toolStripButton_AddModeStart.Size = new System.Drawing.Size(58, 22);
            this.toolStripButton_AddModeStart.Text = "Старт";
            this.toolStripButton_AddModeStart.Click += new System.EventHandler(this.toolStripButton_AddModeStart_Click);
            // 
            // toolStripButton_AddModeStop
            // 
            this.toolStripButton_AddModeStop.Enabled = false;
            this.toolStripButton_AddModeStop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AddModeStop.Image")));
            this.toolStripButton_AddModeStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AddModeStop.Name = "toolStripButton_AddModeStop";
            this.toolStripButton_AddModeStop.Size = new System.Drawing.Size(54, 22);
            this.toolStripButton_AddModeStop.Text = "Стоп";
            this.toolStripButton_AddModeStop.Click += new System.EventHandler(this.toolStripButton_AddModeStop_Click);
            // 
            // toolStripDropDownButton_Data
            // 
            this.toolStripDropDownButton_Data.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RefreshToolStripMenuItem,
            this.ToArchiveToolStripMenuItem,
            this.DatabaseToolStripMenuItem});
            this.toolStripDropDownButton_Data.Image = global::CE603.Plugin.Properties.Resources.clipboard_paste;
            this.toolStripDropDownButton_Data.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton_Data.Name = "toolStripDropDownButton_Data";
            this.toolStripDropDownButton_Data.Size = new System.Drawing.Size(79, 22);
            this.toolStripDropDownButton_Data.Text = "Данные";
            // 
            // RefreshToolStripMenuItem
            // 
            this.RefreshToolStripMenuItem.Name = "RefreshToolStripMenuItem";
            this.RefreshToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.RefreshToolStripMenuItem.Text = "Обновить";
            this.RefreshToolStripMenuItem.Click += new System.EventHandler(this.RefreshToolStripMenuItem_Click);
            // 
            // ToArchiveToolStripMenuItem
            // 
            this.ToArchiveToolStripMenuItem.Name = "ToArchiveToolStripMenuItem";
            this.ToArchiveToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.ToArchiveToolStripMenuItem.Text = "В Архив";
            this.ToArchiveToolStripMenuItem.Click += new System.EventHandler(this.ToArchiveToolStripMenuItem_Click);
            // 
            // DatabaseToolStripMenuItem
            // 
            this.DatabaseToolStripMenuItem.Name = "DatabaseToolStripMenuItem";
            this.DatabaseToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.DatabaseToolStripMenuItem.Text = "База данных";
            this.DatabaseToolStripMenuItem.Click += new System.EventHandler(this.DatabaseToolStripMenuItem_Click);
            // 
            // dataGridViewProgressColumn1
            // 
            this.dataGridViewProgressColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewProgressColumn1.FillWeight = 35.02895F;
            this.dataGridViewProgressColumn1.HeaderText = "Прогресс";
            this.dataGridViewProgressColumn1.Name = "dataGridViewProgressColumn1";
            this.dataGridViewProgressColumn1.ProgressBarColor = System.Drawing.Color.LightSteelBlue;
            this.dataGridViewProgressColumn1.ReadOnly = true;
            this.dataGridViewProgressColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewProgressColumn1.Width = 60;
            // 
            // FormAdditionalModes
            // 
            this.ClientSize = new System.Drawing.Size(686, 571);
            this.Controls.Add(this.tabControl_Modes);
            this.Controls.Add(this.toolStrip);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAdditionalModes";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TabText = "Дополнительные режимы";
            this.Text = "Дополнительные режимы";
            this.ToolTipText = "Дополнительные режимы";
            this.tabControl_Modes.ResumeLayout(false);
            this.tabPage_ModeMistake.ResumeLayout(false);
            this.panel_ProtocolMistake.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ProtocolMistake)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ProtocolMistakeTotal)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Mistake)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimeMeasure)).EndInit();
            this.tabPage_EnergyMeasure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Energy)).EndInit();
            this.panel3.ResumeLayout(false);
            this.tabPage_DosingEnergy.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox_Params.ResumeLayout(false);
            this.groupBox_Params.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
