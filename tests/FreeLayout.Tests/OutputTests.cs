using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FreeLayout.Tests
{
    public class OutputTests
    {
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
            bmp.Save(Path.Combine(dir, "pic.png"));
            return Path.Combine(dir, "pic.png");
        }

        /// <summary>Adds the picture through the open button, at page size A6.</summary>
        public static PictureBox AddPicture(frmLayout frm, string path, bool white2Transp = false)
        {
            UI.AnswerFile(path);
            UI.OnDialog(f =>
            {
                ((ComboBox)UI.Get(f, "cmbFormats")).SelectedIndex = 6;
                ((CheckBox)UI.Get(f, "chbWhite2Transp")).Checked = white2Transp;
                f.Close();
                return true;
            });
            ((Button)UI.Get(frm, "btnSubor")).PerformClick();
            return ((Panel)UI.Get(frm, "pnlPaper")).Controls.OfType<PictureBox>().First();
        }

        [Fact]
        public void PrintSendsTheSheetToThePrinter()
        {
            string pdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            int before = Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir).Length : 0;
            frmLayout frm = UI.Start();
            AddPicture(frm, NewPicture());
            ((Button)UI.Get(frm, "btnPrint")).PerformClick();
            for (int i = 0; i < 60 && (!Directory.Exists(pdfDir) || Directory.GetFiles(pdfDir).Length == before); i++) Thread.Sleep(500);
            Assert.Equal(before + 1, Directory.GetFiles(pdfDir).Length);
            frm.Close();
        }

        [Fact]
        public void PngExportDrawsThePictureAtPrinterResolution()
        {
            string pic = NewPicture(), png = Path.Combine(Path.GetDirectoryName(pic), "sheet.png");
            frmLayout frm = UI.Start();
            AddPicture(frm, pic);
            UI.AnswerFile(png);
            ((Button)UI.Get(frm, "btnImgExp")).PerformClick();
            using (Bitmap sheet = new Bitmap(png))
            {
                Assert.True(sheet.Width >= 8 * 72 && sheet.Height > sheet.Width);
                Assert.Equal(Color.Red.ToArgb(), sheet.GetPixel(sheet.Width / 100, sheet.Height / 100).ToArgb());
            }
            frm.Close();
        }
    }
}
