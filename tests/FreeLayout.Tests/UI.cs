using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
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

        /// <summary>Forgets the dialogs seen and any answer a failed test left.</summary>
        public static void Reset()
        {
            Seen.Clear();
            answers.Clear();
        }

        /// <summary>Closes the next modal dialog, keeping its title and message.</summary>
        public static void CloseDialog()
        {
            OnDialog(f => { Seen.Add(f.Text + "|" + Get(f, "msgbox_text")); f.Close(); return true; });
        }

        /// <summary>Answers the next file dialog with a path.</summary>
        public static void AnswerFile(string path)
        {
            DateTime? seen = null;
            OnDialog(f =>
            {
                // Mono's dialog deadlocks when closed while its thumbnail thread still runs.
                seen = seen ?? DateTime.Now;
                if (DateTime.Now - seen < TimeSpan.FromSeconds(1)) return false;
                f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                return true;
            });
        }

        /// <summary>Starts the main window as Program.Main does, the registration form closed.</summary>
        public static frmLayout Start()
        {
            Properties.Settings.Default.language = 0;
            Reset();
            CloseDialog();
            frmLayout frm = new frmLayout();
            frm.Show();
            return frm;
        }

        /// <summary>A folder with a 400 x 300 picture, white but for a red square.</summary>
        public static string NewPicture()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fl-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Bitmap bmp = new Bitmap(400, 300);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Red, 0, 0, 100, 100);
            }
            string pic = Path.Combine(dir, "pic.png");
            bmp.Save(pic);
            return pic;
        }

        /// <summary>Adds the picture through the open button, at page size A6 unless another
        /// index of the dialog's A0-A6 list is given.</summary>
        public static PictureBox AddPicture(frmLayout frm, string path, bool white2Transp = false, int format = 6)
        {
            AnswerFile(path);
            OnDialog(f =>
            {
                Ctl<ComboBox>(f, "cmbFormats").SelectedIndex = format;
                Ctl<CheckBox>(f, "chbWhite2Transp").Checked = white2Transp;
                f.Close();
                return true;
            });
            Ctl<Button>(frm, "btnSubor").PerformClick();
            return Ctl<Panel>(frm, "pnlPaper").Controls.OfType<PictureBox>().First();
        }

        /// <summary>Closes a form as its close box does, then lets the messages left for its
        /// windows pass before the next test opens its own.</summary>
        public static void Close(Form frm)
        {
            frm.Close();
            Application.DoEvents();
        }

        /// <summary>Selects a picture as a left click does: under Mono, Click comes before MouseUp.
        /// The paints of the windows that the border change makes anew pass before the next step.</summary>
        public static void Select(frmLayout frm, PictureBox pb)
        {
            MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
            Call(frm, "pb_MouseDown", pb, left);
            Call(frm, "pb_Click", pb, EventArgs.Empty);
            Call(frm, "pb_MouseUp", pb, left);
            Application.DoEvents();
        }

        /// <summary>Clicks the button with this text anywhere in a dialog.</summary>
        public static bool Click(Control c, string text)
        {
            Button b = c as Button;
            if (b != null && b.Text == text) { b.PerformClick(); return true; }
            return c.Controls.Cast<Control>().Any(k => Click(k, text));
        }

        /// <summary>The text of a PDF file, read by poppler's pdftotext.</summary>
        public static string PdfText(string pdf)
        {
            ProcessStartInfo psi = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi)) return p.StandardOutput.ReadToEnd();
        }

        public static T Ctl<T>(object o, string name) { return (T)Get(o, name); }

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
