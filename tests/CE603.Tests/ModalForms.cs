using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CE603.Tests
{
    /// <summary>
    /// A modal form that a click shows (message box, file dialog) runs a message loop of its own and would
    /// wait for a user; a timer started before the click answers it instead. A modal form still open after
    /// a few seconds is closed and the test fails, so a test cannot hang.
    /// </summary>
    public static class ModalForms
    {
        /// <summary>Clicks and returns the caption of the modal form that the click showed, closing it, or null when none came.</summary>
        public static string CloseNextModal(Action click)
        {
            string message;
            return CloseNextModal(click, out message);
        }

        /// <summary>
        /// As above; message is a message box's text, which Mono's MessageBoxForm draws itself and holds
        /// in its field msgbox_text only (MessageBox.Show(text) leaves the caption empty).
        /// </summary>
        public static string CloseNextModal(Action click, out string message)
        {
            string caption = null, text = null;
            Answer(click, modal =>
            {
                caption = modal.Text;
                FieldInfo field = modal.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                text = field == null ? null : (string)field.GetValue(modal);
                modal.Close();
            });
            message = text;
            return caption;
        }

        /// <summary>Clicks, types path into the file name box of the file dialog that the click showed and presses its Save/Open button.</summary>
        public static void ChooseFile(Action click, string path)
        {
            bool chosen = false;
            Answer(click, dialog =>
            {
                // Mono's FileDialog: the file name box is the one editable ComboBox, Save/Open is the AcceptButton;
                // pressed after this tick, so that a box it shows is answered by the next ticks
                dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.BeginInvoke((Action)((Button)dialog.AcceptButton).PerformClick);
                chosen = true;
            });
            Assert.True(chosen, "no file dialog came");
        }

        private static void Answer(Action click, Action<Form> answer)
        {
            Stopwatch sw = Stopwatch.StartNew();
            bool answered = false;
            string left = null;
            Exception error = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (modal == null) return;
                    if (!answered)
                    {
                        answered = true;
                        try { answer(modal); }
                        catch (Exception ex) { error = ex; modal.Close(); }
                    }
                    else if (sw.ElapsedMilliseconds > 5000)
                    {
                        if (left == null) left = modal.GetType().Name + " \"" + modal.Text + "\"";
                        modal.Close();
                    }
                };
                timer.Start();
                click();
            }
            if (error != null) throw error;
            Assert.True(left == null, "a modal form stayed open: " + left);
        }
    }
}
