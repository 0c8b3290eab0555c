/*
 * Draws the demo watermark and supplies paper sizes. makeWm and XmakeWm tile
 * clsConst.WatermarkText in translucent bold grey with the same grid arithmetic, one on a GDI+
 * Graphics and one on a PDFsharp XGraphics; getPageFormatsA returns A0 to A6 in millimetres, keyed
 * by name.
 */
using System.Collections.Generic;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using System.Drawing;


namespace FreeLayout
{
    public class clsRoutines
    {
        /// <summary>
        /// vodoznak
        /// </summary>   
        public void makeWm(Size rectWm, Graphics g) {
            string wmark = clsConst.WatermarkText;
            int sizeF = 16;
            Font wmfont = new Font("arial", sizeF, FontStyle.Bold );
            SizeF wtxtsize = g.MeasureString(wmark, wmfont);
            // Alpha 100 of 255 keeps the text see-through over the artwork beneath.
            SolidBrush wmbrush = new SolidBrush(Color.FromArgb(100, 192, 192, 192));
            //pozicia vodoznaku;
            int maxX = (int)(rectWm.Width / wtxtsize.Width + 1);
            // maxX columns cover the width with one to spare; the row loop runs maxY-1 times, with
            // rows two text heights apart. Example: a width of 800 and text 400 wide give maxX 3;
            // a height of 600 and text 25 high give maxY (int)(600/25*5+1) = 121, so 120 rows.
            int maxY = (int)(rectWm.Height / wtxtsize.Height * 5 + 1);
            float posX = 0, posY = 0;
            for (int j = 1; j < maxY; j++)
            {
                posX = 0;
                for (int i = 1; i <= maxX; i++)
                {
                    g.DrawString(wmark, wmfont, wmbrush, posX, posY);
                    posX += wtxtsize.Width;
                }
                posY += wtxtsize.Height*2;
            }
            wmfont.Dispose(); wmbrush.Dispose();
        }//koniec makeWm();


        public void XmakeWm(Size rectWm, XGraphics g)
        {
            string wmark = clsConst.WatermarkText;
            int sizeF = 14;
            // The Core build of PDFsharp finds fonts only through a resolver, set once.
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new clsFontResolver();
            XFont wmfont = new XFont("arial", sizeF, XFontStyleEx.Bold);
            XSize wtxtsize = g.MeasureString(wmark, wmfont);
            XSolidBrush wmbrush = new XSolidBrush(XColor.FromArgb(100, 192, 192, 192));
            //pozicia vodoznaku;
            int maxX = (int)(rectWm.Width / wtxtsize.Width + 1);
            // Same grid as makeWm, measured in the XGraphics page units, so rectWm must use those
            // units too.
            int maxY = (int)(rectWm.Height / wtxtsize.Height * 5 + 1);
            double posX = 0, posY = 0;
            for (int j = 1; j < maxY; j++)
            {
                posX = 0;
                for (int i = 1; i <= maxX; i++)
                {
                    g.DrawString(wmark, wmfont, wmbrush, posX, posY);
                    posX += wtxtsize.Width;
                }
                posY += wtxtsize.Height * 2;
            }
        }//koniec XmakeWm();



        public Dictionary<string, Size> getPageFormatsA()
        {
            // Each Size is width by height in portrait; frmImgOpt looks them up by name, e.g. "A4"
            // gives 210x297.
            Dictionary<string, Size> tmpList = new Dictionary<string, Size>();
            //milimetrovy format papiera
            tmpList.Add("A0", new Size(840, 1188));
            tmpList.Add("A1", new Size(594, 840));
            tmpList.Add("A2", new Size(420, 594));
            tmpList.Add("A3", new Size(297, 420));
            tmpList.Add("A4", new Size(210, 297));
            tmpList.Add("A5", new Size(148, 210));
            tmpList.Add("A6", new Size(105, 148));
            return tmpList;                      
        }//koniec getPageFormatsA()
    }//koniec triedy
}
