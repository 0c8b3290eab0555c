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
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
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
