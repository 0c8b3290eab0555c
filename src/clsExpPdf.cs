/*
 * Builds a one-page PDF from paired lists of images and rectangles and lets the user choose where
 * to save it. createPdf sizes the page from paperSize, draws each image into its rectangle with
 * PDFsharp, calls clsRoutines.XmakeWm for a watermark when the clsDefend check returns a non-empty
 * string, then shows the SaveFileDialog, whose start folder the caller sets through initDir.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace FreeLayout
{
    class clsExpPdf{

        //ukladanie do suboru dalogove okno
        private SaveFileDialog saveFileDlg = new SaveFileDialog();
        //setter, getter
        public string initDir { get { return saveFileDlg.InitialDirectory; } set { saveFileDlg.InitialDirectory = value; } }



        public bool createPdf(List<Image> listImg, List<Rectangle> listRectang, Size paperSize) {
            bool flag=true;

            // Images and rectangles pair up by index, so unequal counts return false at once
            // without showing a dialog.
            if (listImg.Count == listRectang.Count)
            {
                
                Cursor.Current = Cursors.WaitCursor;

                PdfDocument doc = new PdfDocument();
                
                PdfPage page = new PdfPage();
                page.Width = paperSize.Width; 
                page.Height = paperSize.Height;
                doc.AddPage(page);

                XGraphics xGraph = XGraphics.FromPdfPage(page);


                // Drawing runs from the last item to the first, so item 0 is painted last and
                // lands on top where items overlap; each image is re-encoded as PNG in memory for
                // XImage.FromStream.
                for (int i = listImg.Count - 1; i >= 0; i--)
                {
                     Image img = listImg[i];
                     Rectangle rect = listRectang[i];
                     XRect xRec = new XRect(rect.X, rect.Y, rect.Width, rect.Height);
                     MemoryStream pngStream = new MemoryStream();
                     img.Save(pngStream, System.Drawing.Imaging.ImageFormat.Png);
                     xGraph.DrawImage(XImage.FromStream(pngStream), xRec);
                }

                //v nedovereni pridaj vodoznak
                clsDefend def = new clsDefend();
                if (!def.compRC().Equals(""))
                {
                    clsRoutines fnc = new clsRoutines();
                    fnc.XmakeWm(paperSize,xGraph);      
                }//koniec vod


                //zatvori dokument PDF
                doc.Close();

                
                setSaveDialog();

                // Cancelling still returns true; false comes only from a count mismatch or a save
                // that throws.
                if (saveFileDlg.ShowDialog() == DialogResult.OK) {
                    try
                    {
                        doc.Save(saveFileDlg.FileName);
                    }
                    catch {
                        flag = false;
                    }
                
                }

            }//koniec listImg.Count == listRectang.Count
            else flag = false;

            Cursor.Current = Cursors.Default;                //povrat kurzor
 
            return flag;        
        }//koniec createPdf()


        /// <summary>
        /// nastavi dialogove okno pre ukladanie suborov
        /// </summary>
        private void setSaveDialog(){
            saveFileDlg.Filter = "PDF|*.pdf";
            saveFileDlg.InitialDirectory = initDir;
        }


    



    }//koniec triedy

}
