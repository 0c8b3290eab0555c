using System;
using System.Drawing;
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
            string pdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            int before = Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir).Length : 0;
            frmLayout frm = UI.Start();
            UI.AddPicture(frm, UI.NewPicture());
            UI.Ctl<Button>(frm, "btnPrint").PerformClick();
            for (int i = 0; i < 60 && (!Directory.Exists(pdfDir) || Directory.GetFiles(pdfDir).Length == before); i++) Thread.Sleep(500);
            Assert.Equal(before + 1, Directory.GetFiles(pdfDir).Length);
            UI.Close(frm);
        }

        [Fact]
        public void PngExportDrawsThePictureAtPrinterResolution()
        {
            string pic = UI.NewPicture(), png = Path.Combine(Path.GetDirectoryName(pic), "sheet.png");
            frmLayout frm = UI.Start();
            UI.AddPicture(frm, pic);
            UI.AnswerFile(png);
            UI.Ctl<Button>(frm, "btnImgExp").PerformClick();
            using (Bitmap sheet = new Bitmap(png))
            {
                Assert.True(sheet.Width >= 8 * 72 && sheet.Height > sheet.Width);
                Assert.Equal(Color.Red.ToArgb(), sheet.GetPixel(sheet.Width / 100, sheet.Height / 100).ToArgb());
            }
            UI.Close(frm);
        }

        [Fact]
        public void PdfExportHoldsOnePagePictureAndWatermark()
        {
            string pic = UI.NewPicture(), pdf = Path.Combine(Path.GetDirectoryName(pic), "sheet.pdf");
            frmLayout frm = UI.Start();
            UI.AddPicture(frm, pic);
            UI.AnswerFile(pdf);
            UI.Ctl<Button>(frm, "btnPdfExp").PerformClick();
            PdfDocument doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            Assert.Equal(1, doc.PageCount);
            Assert.Equal(595, (int)doc.Pages[0].Width.Point);
            Assert.Equal(841, (int)doc.Pages[0].Height.Point);
            Assert.Single(doc.Pages[0].Resources.Elements.GetDictionary("/XObject").Elements);
            Assert.Contains(clsConst.WatermarkText.Trim(), UI.PdfText(pdf));
            UI.Close(frm);
        }
    }
}
