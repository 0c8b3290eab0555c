/*
 * Checks printing, PNG export and PDF export of the layout window, each through its own button.
 * Every test makes a fresh picture, starts the window, adds the picture, clicks one output button
 * and inspects the resulting file.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace FreeLayout.Tests
{
    public class OutputTests
    {
        [Fact]
        public void PrintSendsTheSheetToThePrinter()
        {
            // A print shows up as a new file in HOME's PDF folder, so the files are counted first;
            // a missing folder counts as zero.
            string pdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            int before = Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir).Length : 0;
            string pic = UI.NewPicture();
            using (Bitmap red = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                red.Save(pic);
            }
            frmLayout frm = UI.Start();
            // Index 4 of the A0-A6 list is A4, so the picture should cover the whole A4 sheet.
            UI.AddPicture(frm, pic, format: 4);
            UI.Ctl<Button>(frm, "btnPrint").PerformClick();
            // Polls at most 60 times, 500 ms apart, about 30 seconds in all, for the new file.
            for (int i = 0; i < 60 && (!Directory.Exists(pdfDir) || Directory.GetFiles(pdfDir).Length == before); i++) Thread.Sleep(500);
            Assert.Equal(before + 1, Directory.GetFiles(pdfDir).Length);
            UI.Close(frm);

            // An A4 picture reaches the printed sheet's bottom-right corner.
            string pdf = Directory.GetFiles(pdfDir).OrderBy(File.GetLastWriteTime).Last();
            string sheet = Path.ChangeExtension(pic, null) + "-sheet";
            // pdftoppm renders the newest PDF at 50 dpi into one PNG, named sheet plus .png.
            using (Process p = Process.Start(new ProcessStartInfo("pdftoppm", "-r 50 -png -singlefile \"" + pdf + "\" \"" + sheet + "\"") { UseShellExecute = false })) p.WaitForExit();
            using (Bitmap bmp = new Bitmap(sheet + ".png"))
            {
                // The pixel is sampled 5 pixels in from the corner, and the loose thresholds
                // accept near-red shades.
                Color corner = bmp.GetPixel(bmp.Width - 5, bmp.Height - 5);
                Assert.True(corner.R > 200 && corner.G < 128, corner.ToString());
            }
        }

        [Fact]
        public void PngExportDrawsThePictureAtPrinterResolution()
        {
            string pic = UI.NewPicture(), png = Path.Combine(Path.GetDirectoryName(pic), "sheet.png");
            frmLayout frm = UI.Start();
            // The default A6 size covers only the top-left part of the sheet, with the picture's
            // red square at its corner.
            UI.AddPicture(frm, pic);
            UI.AnswerFile(png);
            UI.Ctl<Button>(frm, "btnImgExp").PerformClick();
            PageSettings page = UI.Ctl<PageSettings>(frm, "pageSet");
            using (Bitmap sheet = new Bitmap(png))
            {
                // Paper size is in hundredths of an inch, so A4's 827 x 1169 at 600 dpi gives 4962
                // x 7014 pixels.
                Assert.Equal(new Size(page.PaperSize.Width * page.PrinterResolution.X / 100, page.PaperSize.Height * page.PrinterResolution.Y / 100), sheet.Size);
                Assert.Equal(Color.Red.ToArgb(), sheet.GetPixel(sheet.Width / 100, sheet.Height / 100).ToArgb());
                // This point near the bottom-right corner lies outside the A6 picture, so it stays
                // white.
                Assert.Equal(Color.White.ToArgb(), sheet.GetPixel(sheet.Width - 2, sheet.Height - 2).ToArgb());
            }
            UI.Close(frm);
        }

        [Fact]
        public void PdfExportHoldsOnePagePictureAndWatermark()
        {
            string pic = UI.NewPicture(), pdf = Path.Combine(Path.GetDirectoryName(pic), "sheet.pdf");
            frmLayout frm = UI.Start();
            PictureBox pb = UI.AddPicture(frm, pic);
            // A second paste has no file of its own and is left out of the export.
            UI.Select(frm, pb);
            UI.Ctl<ToolStripMenuItem>(frm, "copyToolStripMenuItem").PerformClick();
            UI.Ctl<ToolStripMenuItem>(frm, "pasteToolStripMenuItem").PerformClick();
            UI.Ctl<ToolStripMenuItem>(frm, "pasteToolStripMenuItem").PerformClick();
            UI.AnswerFile(pdf);
            UI.Ctl<Button>(frm, "btnPdfExp").PerformClick();
            PdfDocument doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            Assert.Equal(1, doc.PageCount);
            // 595 x 841 points is A4, with the fractions cut off by the cast.
            Assert.Equal(595, (int)doc.Pages[0].Width.Point);
            Assert.Equal(841, (int)doc.Pages[0].Height.Point);
            Assert.Single(doc.Pages[0].Resources.Elements.GetDictionary("/XObject").Elements);
            Assert.Contains(clsConst.WatermarkText.Trim(), UI.PdfText(pdf));
            UI.Close(frm);
        }
    }
}
