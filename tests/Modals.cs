using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs (message boxes and dialogs shown with ShowDialog) that a test
    /// reaches: a timer ticks inside their modal loop, records each one's text and closes it with
    /// the next queued answer (OK when none is left).
    /// </summary>
    internal sealed class Modals : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 20 };
        private readonly Queue<Func<Form, DialogResult>> _answers;
        internal readonly List<string> Texts = new List<string>();

        internal Modals(params DialogResult[] answers)
            : this(answers.Select(a => (Func<Form, DialogResult>)(f => a)))
        {
        }

        /// <summary>Each answer may work on the dialog (fill its fields) before it closes it.</summary>
        internal static Modals With(params Func<Form, DialogResult>[] answers)
        {
            return new Modals(answers);
        }

        private Modals(IEnumerable<Func<Form, DialogResult>> answers)
        {
            _answers = new Queue<Func<Form, DialogResult>>(answers);
            _timer.Tick += (s, e) => Answer();
            _timer.Start();
        }

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None).ToList())
            {
                Texts.Add(TextOf(form));
                form.DialogResult = _answers.Count > 0 ? _answers.Dequeue()(form) : DialogResult.OK;
            }
        }

        /// <summary>The message of a message box, else the title and the labels of the dialog.</summary>
        internal static string TextOf(Form form)
        {
            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (message != null)
                return (string)message.GetValue(form);
            return string.Join("\n", new[] { form.Text }.Concat(form.Controls.OfType<Label>().Select(l => l.Text)));
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
