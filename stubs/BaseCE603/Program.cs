// Stand-in for BaseCE603.exe, the external program for the meter types database (ce603.mdb) that the
// plug-in starts from Data → Database: a plain window naming the database file of the working folder.
namespace BaseCE603
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "База данных CE603";
            form.ClientSize = new System.Drawing.Size(360, 80);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.Text = "Файл базы данных: " + Path.GetFullPath("ce603.mdb");
            form.Controls.Add(label);
            Application.Run(form);
        }
    }
}
