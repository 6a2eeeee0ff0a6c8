using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PowerAmpDemo.Tests
{
    // Answers the message boxes the program shows while a test runs on this thread, as an
    // operator would: Yes to a question, OK to a note, and any step that asks for a cable change
    // is done on the bench first. Every message is kept.
    public class Operator : IDisposable
    {
        public readonly List<string> messages = new List<string>();
        public Action<string> onMessage = text => { };
        private readonly Timer timer = new Timer { Interval = 20 };

        public Operator()
        {
            timer.Tick += (sender, e) => answer();
            timer.Start();
        }

        private void answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.GetType().Name.Contains("MessageBox") || !form.Visible) continue;
                FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                string text = field == null ? form.Text : (string)field.GetValue(form);
                messages.Add(text);
                onMessage(text);
                form.DialogResult = text.EndsWith("?") ? DialogResult.Yes : DialogResult.OK;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
