/*
 * Keeps a log of sent and received strings, showing each one as a direction label, the raw text
 * and the hex codes of its characters. ViewString builds a row and appends it to the lines list.
 * The ListView runs in virtual mode, so it stores no rows itself and asks for each one by index
 * through RetrieveVirtualItem. For that reason VirtualListSize must follow every change to the
 * list. Clear empties the log, Save writes it as tab-separated text, and closing the window only
 * hides it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CE603.HAL
{
    /// <summary>
    /// Монитор обмена: каждая отправленная и принятая строка с её hex-представлением.
    /// </summary>
    public class FormExchangeMonitor : Form
    {
        private IContainer components = null;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButton_Clear;
        private ToolStripButton toolStripButton_Save;
        private ListView listView_Exchange;
        private ColumnHeader columnHeader_Direction;
        private ColumnHeader columnHeader_String;
        private ColumnHeader columnHeader_Hex;

        // строки монитора: список в виртуальном режиме берёт их отсюда
        private List<ListViewItem> lines = new List<ListViewItem>();

        public FormExchangeMonitor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Добавляет строку в монитор: input = true - принятая, false - отправленная
        /// </summary>
        public void ViewString(ref string str, bool input)
        {
            ListViewItem item = new ListViewItem(input ? "Приём" : "Передача");
            item.SubItems.Add(str);
            item.SubItems.Add(TextToHex(str));
            lines.Add(item);
            // The list is grown first so that every index the view may now request already exists.
            listView_Exchange.VirtualListSize = lines.Count;
        }

        /// <summary>
        /// Writes each character's UTF-16 code as uppercase hex with at least two digits, separated
        /// by spaces: "A1" gives "41 31", and 'П' (U+041F) gives "41F". An empty string gives "".
        /// </summary>
        private string TextToHex(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(((int)c).ToString("X2"));
            }
            return sb.ToString();
        }

        private void toolStripButton_Clear_Click(object sender, EventArgs e)
        {
            lines.Clear();
            // Resetting the size to 0 stops the view from asking for rows that were just removed.
            listView_Exchange.VirtualListSize = 0;
        }

        private void listView_Exchange_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            e.Item = lines[e.ItemIndex];
        }

        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
            SaveFileDialog save_file = new SaveFileDialog { Filter = "(*.txt)|*.txt", FileName = "Exchange" };
            if (save_file.ShowDialog() == DialogResult.Cancel) return;

            using (StreamWriter sw = new StreamWriter(save_file.FileName))
            {
                foreach (ListViewItem item in lines)
                {
                    // Columns are joined with tabs, in order: direction, text, hex.
                    sw.WriteLine(item.Text + "\t" + item.SubItems[1].Text + "\t" + item.SubItems[2].Text);
                }
            }
        }

        // закрытие окна только скрывает его, драйвер показывает его снова
        private void FormDebug_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled; other close reasons, such as application
            // exit, close the form normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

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
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Clear = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Save = new System.Windows.Forms.ToolStripButton();
            this.listView_Exchange = new System.Windows.Forms.ListView();
            this.columnHeader_Direction = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_String = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Hex = new System.Windows.Forms.ColumnHeader();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Clear,
            this.toolStripButton_Save});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(600, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // toolStripButton_Clear
            // 
            this.toolStripButton_Clear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Clear.Name = "toolStripButton_Clear";
            this.toolStripButton_Clear.Text = "Очистить";
            this.toolStripButton_Clear.Click += new System.EventHandler(this.toolStripButton_Clear_Click);
            // 
            // toolStripButton_Save
            // 
            this.toolStripButton_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Save.Name = "toolStripButton_Save";
            this.toolStripButton_Save.Text = "Сохранить";
            this.toolStripButton_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // listView_Exchange
            // 
            this.listView_Exchange.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Direction,
            this.columnHeader_String,
            this.columnHeader_Hex});
            this.listView_Exchange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Exchange.FullRowSelect = true;
            this.listView_Exchange.Name = "listView_Exchange";
            this.listView_Exchange.TabIndex = 1;
            this.listView_Exchange.View = System.Windows.Forms.View.Details;
            this.listView_Exchange.VirtualMode = true;
            this.listView_Exchange.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView_Exchange_RetrieveVirtualItem);
            // 
            // columnHeader_Direction
            // 
            this.columnHeader_Direction.Text = "Направление";
            this.columnHeader_Direction.Width = 90;
            // 
            // columnHeader_String
            // 
            this.columnHeader_String.Text = "Строка";
            this.columnHeader_String.Width = 200;
            // 
            // columnHeader_Hex
            // 
            this.columnHeader_Hex.Text = "HEX";
            this.columnHeader_Hex.Width = 300;
            // 
            // FormExchangeMonitor
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.listView_Exchange);
            this.Controls.Add(this.toolStrip);
            this.Name = "FormExchangeMonitor";
            this.ShowInTaskbar = false;
            this.Text = "Монитор обмена";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDebug_FormClosing);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
