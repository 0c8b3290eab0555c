/*
 * Runs the program's build-level pieces end to end. It copies and pastes a picture through
 * ControlFactory and turns a two-page PDF into numbered PNGs with frmConvPdfOpt, then through
 * frmLayout's open button. It also checks the message for a file that is not a PDF and looks for
 * the watermark text in a PDF page drawn by clsRoutines.XmakeWm.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Xunit;

namespace FreeLayout.Tests
{
    public class BuildTests
    {
        /// <summary>
        /// A fresh random folder under the temp path, so checks such as doc3.png being absent are
        /// not disturbed by files from earlier runs.
        /// </summary>
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fl-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void CopiedPictureIsPastedWithItsImage()
        {
            // The pasted control must come back with bounds (12, 34, 56, 78) and a 20 x 10 image.
            // So the Image value has to pass the serialization check in CopyCtrl2ClipBoard rather
            // than be dropped.
            PictureBox pb = new PictureBox { Location = new Point(12, 34), Size = new Size(56, 78), Image = new Bitmap(20, 10) };
            ControlFactory.CopyCtrl2ClipBoard(pb);
            PictureBox pasted = ControlFactory.GetCtrlFromClipBoard() as PictureBox;
            Assert.Equal(new Rectangle(12, 34, 56, 78), pasted.Bounds);
            Assert.Equal(new Size(20, 10), pasted.Image.Size);
        }

        [Fact]
        public void PdfPagesBecomeNumberedPngs()
        {
            string dir = NewDir(), pdf = Path.Combine(dir, "doc.pdf");
            PdfDocument doc = new PdfDocument();
            doc.AddPage();
            doc.AddPage();
            doc.Save(pdf);
            // With one file per page, PDFConvert writes to doc%d.png. The two pages become
            // doc1.png and doc2.png, and no doc3.png appears.
            frmConvPdfOpt frm = new frmConvPdfOpt(pdf, Path.Combine(dir, "doc.png"));
            frm.Show();
            UI.Call(frm, "btnReadPdf_Click", null, null);
            Assert.True(File.Exists(Path.Combine(dir, "doc1.png")));
            Assert.True(File.Exists(Path.Combine(dir, "doc2.png")));
            Assert.False(File.Exists(Path.Combine(dir, "doc3.png")));

            // Through the open button only a finished conversion's pages are placed; the user's
            // own PNG beside the PDF stays.
            string own = Path.Combine(dir, "doc-1.png");
            File.Copy(UI.NewPicture(), own);
            frmLayout lay = UI.Start();
            Control.ControlCollection paper = UI.Ctl<Panel>(lay, "pnlPaper").Controls;
            UI.Ctl<OpenFileDialog>(lay, "openFileDialog1").FilterIndex = 2;
            UI.AnswerFile(pdf);
            // Closing the conversion dialog without reading must place nothing on the paper.
            UI.OnDialog(f => { f.Close(); return true; });
            UI.Ctl<Button>(lay, "btnSubor").PerformClick();
            Assert.Empty(paper);
            UI.AnswerFile(pdf);
            // Clicking Read converts the PDF, and both page images are placed, giving two
            // controls.
            UI.OnDialog(f => UI.Click(f, "Read"));
            UI.Ctl<Button>(lay, "btnSubor").PerformClick();
            Assert.Equal(2, paper.Count);
            UI.Close(lay);
            Assert.True(File.Exists(own));
        }

        [Fact]
        public void FailedConversionShowsProblem()
        {
            string dir = NewDir(), bad = Path.Combine(dir, "bad.pdf");
            File.WriteAllText(bad, "no pdf");
            // Language 0 gives the English caption and text asserted below.
            Properties.Settings.Default.language = 0;
            frmConvPdfOpt frm = new frmConvPdfOpt(bad, Path.Combine(dir, "bad.png"));
            frm.Show();
            // Seen is cleared first, so Seen[0] is the message from this click, recorded as
            // "caption|text".
            UI.Reset();
            UI.CloseDialog();
            UI.Call(frm, "btnReadPdf_Click", null, null);
            Assert.Equal("Conversion of PDF document|File conversion problem.", UI.Seen[0]);
        }

        [Fact]
        public void PdfWatermarkHoldsItsText()
        {
            string pdf = Path.Combine(NewDir(), "wm.pdf");
            PdfDocument doc = new PdfDocument();
            PdfPage page = doc.AddPage();
            // The page is drawn at 595 x 842, the A4 page size in points.
            new clsRoutines().XmakeWm(new Size(595, 842), XGraphics.FromPdfPage(page));
            doc.Save(pdf);
            // The watermark constant is compared trimmed against the text taken from the saved
            // PDF.
            Assert.Contains(clsConst.WatermarkText.Trim(), UI.PdfText(pdf));
        }
    }
}
