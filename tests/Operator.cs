using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PowerAmpDemo.Tests
{
    // Answers the message boxes and file dialogs the program shows while a test runs on this
    // thread, as an operator would: Yes to a question, OK to a note, the file set in file to a
    // file dialog, or Cancel while file is null; onMessage does what a message asks of the bench
    // first. Every message is kept.
    public class Operator : IDisposable
    {
        public readonly List<string> messages = new List<string>();
        public Action<string> onMessage = text => { };
        public string file;
        public Action onIdle = () => { };
        private readonly Timer timer = new Timer { Interval = 20 };
        private readonly HashSet<Form> answered = new HashSet<Form>();

        public Operator()
        {
            // Mono's file dialog opens on the desktop folder and refuses any file while it is missing
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            timer.Tick += (sender, e) => answer();
            timer.Start();
        }

        private void answer()
        {
            onIdle();
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !answered.Contains(f)).ToArray())
            {
                FieldInfo owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                FileDialog dialog = owner == null ? null : owner.GetValue(form) as FileDialog;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (dialog != null)
                {
                    ComboBox name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    name.Text = file;
                    typeof(FileDialog).GetMethod(file == null ? "OnClickCancelButton" : "OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    continue;
                }
                else if (text != null)
                {
                    string message = (string)text.GetValue(form);
                    messages.Add(message);
                    onMessage(message);
                    form.DialogResult = message.EndsWith("?") ? DialogResult.Yes : DialogResult.OK;
                }
                else
                {
                    continue;
                }
                answered.Add(form);
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
