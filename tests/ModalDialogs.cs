using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BiQuad.Tests
{
    /// <summary>
    /// Answers the modal dialogs that open while it is in use, so that no test waits on one:
    /// a message box gets Answer and its caption and text are kept in Messages; a file dialog
    /// gets FileName and its accept button; with PressOk any other dialog's OK is pressed; a
    /// print preview is shown to OnPreview and made again; any dialog is closed once it has painted.
    /// </summary>
    internal sealed class ModalDialogs : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 20 };

        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public string FileName;
        public bool PressOk;
        public Action<PrintPreviewDialog> OnPreview;

        public ModalDialogs()
        {
            timer.Tick += delegate { AnswerOpenDialogs(); };
            timer.Start();
        }

        private void AnswerOpenDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                // Mono's message box paints its text from this field.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                ComboBox fileName = form.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (text != null)
                {
                    Messages.Add(form.Text + ": " + text.GetValue(form));
                    form.DialogResult = Answer;
                }
                else if (fileName != null && FileName != null)
                {
                    fileName.Text = FileName;
                    form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                }
                else if (PressOk && form.AcceptButton != null)
                {
                    ((Button)form.AcceptButton).PerformClick();
                }
                else
                {
                    PrintPreviewDialog preview = form as PrintPreviewDialog;
                    if (preview != null && OnPreview != null)
                    {
                        OnPreview(preview);
                        preview.PrintPreviewControl.InvalidatePreview();
                        preview.PrintPreviewControl.Refresh();
                    }
                    form.Refresh();
                    form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
