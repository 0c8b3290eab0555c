using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FreeLayout.Tests
{
    /// <summary>Drives the program's forms as a user would, answering the dialogs they show.</summary>
    static class UI
    {
        static readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
        public static readonly List<string> Seen = new List<string>();

        static UI()
        {
            Application.Idle += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    if (answers.Count > 0 && answers.Peek()(f)) answers.Dequeue();
            };
        }

        /// <summary>Answers the next modal dialog for which answer returns true.</summary>
        public static void OnDialog(Func<Form, bool> answer) { answers.Enqueue(answer); }

        /// <summary>Closes the next modal dialog, keeping its title and message.</summary>
        public static void CloseDialog()
        {
            OnDialog(f => { Seen.Add(f.Text + "|" + Get(f, "msgbox_text")); f.Close(); return true; });
        }

        /// <summary>Answers the next file dialog with a path (and a filter, counted from 1).</summary>
        public static void AnswerFile(string path, int filterIndex = 1)
        {
            DateTime? seen = null;
            OnDialog(f =>
            {
                // Mono's dialog deadlocks when closed while its thumbnail thread still runs.
                seen = seen ?? DateTime.Now;
                if (DateTime.Now - seen < TimeSpan.FromSeconds(1)) return false;
                ComboBox[] boxes = f.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToArray();
                boxes.First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = filterIndex - 1;
                boxes.First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                return true;
            });
        }

        /// <summary>Starts the main window as Program.Main does, the registration form closed.</summary>
        public static frmLayout Start()
        {
            Properties.Settings.Default.language = 0;
            Seen.Clear();
            CloseDialog();
            frmLayout frm = new frmLayout();
            frm.Show();
            return frm;
        }

        public static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }
    }
}
