/*
 * Lets the user crop an image by dragging over a scaled preview. Load sizes the form to the
 * primary screen's working area. Mouse down and move build selRect in preview pixels, paint
 * outlines it in red, and mouse up maps it to image pixels and swaps in the cropped bitmap. Crops
 * can repeat, and on closing imgCrop returns the preview's image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FreeLayout
{
    public partial class frmCrop : Form
    {
        private Dictionary<string, string> msgs;
        private Rectangle selRect;
        private Image img;
        private Size origSzImg;
        private Graphics g;
        private Pen pen;
        /// <summary>
        /// These hold the last released selection and the preview size at that moment, kept for the
        /// caller; both are set even when the crop is refused.
        /// </summary>
        public Rectangle rect;
        public Size pbCropSize;
        private clsMsg_lang lang = new clsMsg_lang();
        private double pbScale = 1d;
        //okraje okna
        private int addMarginX = 16;
        /// <summary>
        /// Room the form needs around the picture box for its borders and title bar.
        /// </summary>
        private int addMarginY = 36;

        public frmCrop()
        {
            InitializeComponent();
        }

        //setter, getter
        public Image imgCrop { get { return img; } set { img = value; } }

        private void frmCrop_Load(object sender, EventArgs e)
        {
            setLang(Properties.Settings.Default.language);
            origSzImg = new Size(img.Width, img.Height);
            // imgCrop must be set before the form loads. Both maximum sizes stop the preview from
            // growing past the original image's pixel size.
            pbxCrop.MaximumSize = origSzImg;
            this.MaximumSize = new Size(origSzImg.Width + addMarginX, origSzImg.Height + addMarginY);
            setForm(origSzImg);
            pbxCrop.Image = img;
            g = Graphics.FromImage(img);
            pen = setPen(pen);
        }

        /// <summary>
        /// nastavi jazyk okna
        /// </summary>
        private void setLang(int langIndex)
        {
            switch (langIndex)
            {
                case 1:
                    msgs = lang.addMessages_SK();
                    break;
                case 2:
                    msgs = lang.addMessages_CZ();
                    break;
                default:
                    msgs = lang.addMessages_EN();
                    break;
            }
            this.Text = msgs["cropimg"];
            this.Invalidate(true);
        }

        /// <summary>
        /// prispôsobi velkost okna obrazku a pracovnej ploche
        /// </summary>
        private void setForm(Size origSize)
        {
            this.Location = new Point(0, 0);
            Rectangle workArea = Screen.PrimaryScreen.WorkingArea;
            // Landscape images fit the width first and others fit the height first; if the other
            // side then overflows, the scale is taken from that side. Example: a 3000x2000 image
            // on a 1920x1040 work area gives 1904/3000 = 0.635, but then the height is 1269 >
            // 1004, so the scale becomes 1004/2000 = 0.502 and the preview is 1506x1004.
            if (origSize.Width > origSize.Height)
            {
                pbScale = (double)(workArea.Width - addMarginX) / origSize.Width;
                if (pbScale * origSize.Height > workArea.Height - addMarginY)
                    pbScale = (double)(workArea.Height - addMarginY) / origSize.Height;
            }
            else
            {
                pbScale = (double)(workArea.Height - addMarginY) / origSize.Height;
                if (pbScale * origSize.Width > workArea.Width - addMarginX)
                    pbScale = (double)(workArea.Width - addMarginX) / origSize.Width;
            }
            pbxCrop.Width = (int)(pbScale * origSize.Width);
            pbxCrop.Height = (int)(pbScale * origSize.Height);
            this.Width = pbxCrop.Width + addMarginX;
            this.Height = pbxCrop.Height + addMarginY;
        }

        private void pbxCrop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                selRect = new Rectangle(new Point(e.X, e.Y), new Size());
            }
        }

        private void pbxCrop_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Width and height go negative when the pointer moves up or left of the start;
                // such drags are refused at mouse-up, since cropRect must have a positive size.
                selRect.Width = e.X - selRect.X;
                selRect.Height = e.Y - selRect.Y;
                pbxCrop.Refresh();
            }
        }

        private Pen setPen(Pen pen1)
        {
            pen1 = Pens.Red;
            return pen1;
        }

        private void pbxCrop_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(pen, selRect);
        }

        private void pbxCrop_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Image pixels per preview pixel on each axis. Example: a 3000x2000 image shown at
                // 1506x1004 gives scaleX 1.992, so a selection at X 100 with width 500 maps to X
                // 199 with width 996.
                double scaleX = (double)pbxCrop.Image.Width / pbxCrop.Width;
                double scaleY = (double)pbxCrop.Image.Height / pbxCrop.Height;
                rect = selRect;
                pbCropSize = pbxCrop.Size;
                Rectangle cropRect = new Rectangle((int)(selRect.X * scaleX), (int)(selRect.Y * scaleY), (int)(selRect.Width * scaleX), (int)(selRect.Height * scaleY));
                if (cropRect.Width > 0 && cropRect.Height > 0)
                {
                    // Clone throws when cropRect reaches past the image, as after a drag beyond
                    // the preview edge, and the catch reports it.
                    try
                    {
                        pbxCrop.Image = Crop(pbxCrop.Image, cropRect);
                        // A zero size hides the old outline on the new preview; setForm then
                        // refits the form to the cropped image.
                        selRect.Width = 0;
                        selRect.Height = 0;
                        setForm(pbxCrop.Image.Size);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else MessageBox.Show(msgs["setRectangleError"], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// vyreze vybranu cast obrazku
        /// </summary>
        private Image Crop(Image image, Rectangle selection)
        {
            Bitmap cropped = null;
            Bitmap bmp = image as Bitmap;
            if (bmp != null)
            {
                cropped = bmp.Clone(selection, bmp.PixelFormat);
            }
            return cropped;
        }

        private void frmCrop_FormClosing(object sender, FormClosingEventArgs e)
        {
            img = pbxCrop.Image;
            g.Dispose();
        }
    }
}
