/*
 * Drives frmLayout's jobs through its own buttons, menu items, handlers and dialogs. These cover
 * language, printer and page setup, adding, zooming, dragging, resizing, rotating, deleting,
 * cropping, copy and paste with z-order, and clean-up on close. Each added picture keeps a temp
 * PNG whose path is in Image.Tag. Several tests measure that file, so a job must change the file
 * on disk as well as the control. Where a click opens two dialogs in turn, two OnDialog answers
 * are given before the click, first for the first dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FreeLayout.Tests
{
    /// <summary>The layout jobs, each through frmLayout's own handlers and dialogs.</summary>
    public class JobTests
    {
        static Panel Paper(frmLayout frm) { return UI.Ctl<Panel>(frm, "pnlPaper"); }

        static Size FileSize(string path)
        {
            // The image is disposed at once, because GDI+ keeps a file loaded by FromFile open
            // until disposal, and the form later rewrites or deletes it.
            using (Image img = Image.FromFile(path)) return img.Size;
        }

        [Fact]
        public void LanguageSwitchesTextsAndIsKept()
        {
            frmLayout frm = UI.Start();
            // Index 2 gives the Czech texts checked below, on the title, a label and a tooltip.
            UI.Ctl<ComboBox>(frm, "cmbLang").SelectedIndex = 2;
            Assert.Equal("Rozvrhnutí tisku", frm.Text);
            Assert.Equal("Soubory", UI.Ctl<Label>(frm, "lblFiles").Text);
            Assert.Equal("Otočit doprava", UI.Ctl<ToolTip>(frm, "toolTip1").GetToolTip(UI.Ctl<Button>(frm, "btnRotRight")));
            // Reload rereads the saved settings, so a value of 2 proves the choice was saved and
            // not only held in memory.
            Properties.Settings.Default.Reload();
            Assert.Equal(2, Properties.Settings.Default.language);
            UI.Close(frm);
        }

        [Fact]
        public void PrinterDialogFillsPrinterAndPaper()
        {
            frmLayout frm = UI.Start();
            // Both fields are emptied first, so the assertions show that the dialog's OK filled
            // them.
            UI.Ctl<TextBox>(frm, "tbPrinter").Text = "";
            UI.Ctl<Label>(frm, "lblPaper").Text = "";
            UI.OnDialog(f => UI.Click(f, "OK"));
            UI.Ctl<Button>(frm, "btnPrinter").PerformClick();
            Assert.Equal("PDF", UI.Ctl<TextBox>(frm, "tbPrinter").Text);
            Assert.StartsWith("Paper: A4, 210 mm x 297 mm", UI.Ctl<Label>(frm, "lblPaper").Text);
            UI.Close(frm);
        }

        [Fact]
        public void PageSetupLandscapeSwapsThePanel()
        {
            frmLayout frm = UI.Start();
            Size portrait = Paper(frm).Size;
            UI.OnDialog(f =>
            {
                ((RadioButton)f.Controls.Find("radio_landscape", true)[0]).Checked = true;
                return UI.Click(f, "OK");
            });
            UI.Ctl<Button>(frm, "btnPgSet").PerformClick();
            // After the swap each side may be one pixel short through rounding, so a one-pixel
            // range is allowed.
            Assert.InRange(Paper(frm).Width, portrait.Height - 1, portrait.Height);
            Assert.InRange(Paper(frm).Height, portrait.Width - 1, portrait.Width);
            Assert.EndsWith("orientation landscape", UI.Ctl<Label>(frm, "lblPaper").Text);
            UI.Close(frm);
        }

        [Fact]
        public void ImageLandsAtPageSizeWithTransparentWhiteAndTempFile()
        {
            string pic = UI.NewPicture();
            frmLayout frm = UI.Start();
            PictureBox pb = UI.AddPicture(frm, pic, true);
            float dpi = (float)UI.Get(frm, "dpiXdisp");
            // The picture gets 105 x 148 mm at the display dpi, truncated. At 96 dpi, 105 ×
            // 0.0393701 × 96 = 396.85 gives 396 px, and 148 gives 559.37, so 559 px.
            Assert.Equal(new Rectangle(0, 0, (int)(dpi * 105 * 0.0393701f), (int)(dpi * 148 * 0.0393701f)), pb.Bounds);
            // The temp copy is named "~tmp~" plus the control's name plus ".png", beside the
            // source picture.
            string tmp = Path.Combine(Path.GetDirectoryName(pic), "~tmp~pctBox1.png");
            Assert.Equal(tmp, pb.Image.Tag);
            Assert.True(File.Exists(tmp));
            Bitmap bmp = (Bitmap)pb.Image;
            // The white corner of the test picture ends with alpha 0, while the red at (2, 2)
            // keeps its colour.
            Assert.Equal(0, bmp.GetPixel(bmp.Width - 2, bmp.Height - 2).A);
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(2, 2).ToArgb());
            UI.Close(frm);

            // The dialog hands back the size it shows: A0 before any other choice.
            frmImgOpt opt = new frmImgOpt();
            opt.Show();
            Assert.Equal(new Size(840, 1188), opt.pageFormat);
            UI.Close(opt);
        }

        [Fact]
        public void ZoomRescalesPanelAndPictures()
        {
            frmLayout frm = UI.Start();
            PictureBox pb = UI.AddPicture(frm, UI.NewPicture());
            Size panel = Paper(frm).Size, picture = pb.Size;
            // Index 6 doubles exactly both the paper panel and each picture on it.
            UI.Ctl<ComboBox>(frm, "cmbZoom").SelectedIndex = 6;
            Assert.Equal(new Size(panel.Width * 2, panel.Height * 2), Paper(frm).Size);
            Assert.Equal(new Size(picture.Width * 2, picture.Height * 2), pb.Size);
            UI.Close(frm);
        }

        [Fact]
        public void DragMovesAndGripResizesShowingMillimetres()
        {
            frmLayout frm = UI.Start();
            PictureBox pb = UI.AddPicture(frm, UI.NewPicture());
            Size size = pb.Size;
            IntPtr handle = pb.Handle;
            UI.Call(frm, "pb_MouseDown", pb, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // The press must not recreate the picture's window handle.
            Assert.Equal(handle, pb.Handle);
            // The cursor is moved (38, 76) from the press point (5, 5), and the timer tick applies
            // the move. At 96 dpi, 38 px is 10.05 mm and 76 px is 20.1 mm, shown as "10, 20".
            Cursor.Position = Paper(frm).PointToScreen(new Point(5 + 38, 5 + 76));
            UI.Call(frm, "timer1_Tick", null, EventArgs.Empty);
            UI.Call(frm, "pb_MouseUp", pb, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal(new Point(38, 76), pb.Location);
            Assert.Equal("10, 20", UI.Ctl<TextBox>(frm, "tbLocation").Text);
            Assert.Equal("105, 148", UI.Ctl<TextBox>(frm, "tbSize").Text);

            PictureBox grip = UI.Ctl<PictureBox>(frm, "resizePb");
            // The resize grip sits inside the selected picture, so its coordinates are relative to
            // that picture.
            Assert.Same(pb, grip.Parent);
            UI.Call(frm, "pbResize_MouseDown", grip, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            Cursor.Position = grip.PointToScreen(new Point(2 + 20, 2 + 10));
            UI.Call(frm, "timer1_Tick", null, EventArgs.Empty);
            UI.Call(frm, "pbResize_MouseUp", grip, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            // Dragging the grip by (20, 10) grows the picture by the same pixels.
            Assert.Equal(new Size(size.Width + 20, size.Height + 10), pb.Size);
            UI.Close(frm);
        }

        [Fact]
        public void RotateTurnsPictureAndTempFile()
        {
            frmLayout frm = UI.Start();
            PictureBox pb = UI.AddPicture(frm, UI.NewPicture());
            Size size = pb.Size, file = FileSize((string)pb.Image.Tag);
            // Selection makes pb the target of the rotate buttons.
            UI.Select(frm, pb);
            UI.Ctl<Button>(frm, "btnRotRight").PerformClick();
            Assert.Equal(new Size(size.Height, size.Width), pb.Size);
            // The temp file turns as well, and rotating left restores its first size.
            Assert.Equal(new Size(file.Height, file.Width), FileSize((string)pb.Image.Tag));
            UI.Ctl<Button>(frm, "btnRotLeft").PerformClick();
            Assert.Equal(file, FileSize((string)pb.Image.Tag));
            UI.Close(frm);
        }

        [Fact]
        public void DeleteRemovesPictureAndTempFile()
        {
            frmLayout frm = UI.Start();
            PictureBox pb = UI.AddPicture(frm, UI.NewPicture());
            UI.AddPicture(frm, UI.NewPicture());
            PictureBox other = Paper(frm).Controls.OfType<PictureBox>().Single(p => p != pb);
            string tmp = (string)pb.Image.Tag;
            Size size = other.Size, file = FileSize((string)other.Image.Tag);
            UI.Select(frm, pb);
            UI.Ctl<Button>(frm, "btnDel").PerformClick();
            Assert.Equal(new[] { other }, Paper(frm).Controls.OfType<PictureBox>());
            Assert.False(File.Exists(tmp));
            // After the delete, rotating must leave the other picture and its file unchanged, so
            // the deleted picture is no longer the target.
            UI.Ctl<Button>(frm, "btnRotRight").PerformClick();
            Assert.Equal(size, other.Size);
            Assert.Equal(file, FileSize((string)other.Image.Tag));
            UI.Close(frm);
        }

        /// <summary>
        /// Sends frmCrop one press, one move and one release at the given coordinates within its
        /// picture box.
        /// </summary>
        static void Drag(frmCrop crop, Point from, Point to)
        {
            UI.Call(crop, "pbxCrop_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            UI.Call(crop, "pbxCrop_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            UI.Call(crop, "pbxCrop_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }

        [Fact]
        public void CropShrinksPictureAndFileAndRefusesBackwardDrag()
        {
            frmLayout frm = UI.Start();
            PictureBox pb = UI.AddPicture(frm, UI.NewPicture());
            Size size = pb.Size, file = FileSize((string)pb.Image.Tag);
            UI.Select(frm, pb);
            UI.OnDialog(f =>
            {
                PictureBox box = UI.Ctl<PictureBox>(f, "pbxCrop");
                // A drag from the corner to the middle marks the top-left quarter. Picture and
                // file each end at about half in both directions, allowing a pixel for rounding.
                Drag((frmCrop)f, Point.Empty, new Point(box.Width / 2, box.Height / 2));
                f.Close();
                return true;
            });
            UI.OnDialog(f => UI.Click(f, "Yes"));
            UI.Ctl<Button>(frm, "btnCrop").PerformClick();
            Assert.True(pb.Width <= size.Width / 2 + 1 && pb.Height <= size.Height / 2 + 1);
            Size cropped = FileSize((string)pb.Image.Tag);
            Assert.InRange(cropped.Width, file.Width / 2 - 1, file.Width / 2 + 1);
            Assert.InRange(cropped.Height, file.Height / 2 - 1, file.Height / 2 + 1);

            size = pb.Size;
            // Closing the crop window without a drag and then answering Yes leaves the picture and
            // its file as they were.
            UI.OnDialog(f => { f.Close(); return true; });
            UI.OnDialog(f => UI.Click(f, "Yes"));
            UI.Ctl<Button>(frm, "btnCrop").PerformClick();
            Assert.Equal(size, pb.Size);
            Assert.Equal(cropped, FileSize((string)pb.Image.Tag));

            frmCrop crop = new frmCrop { imgCrop = new Bitmap(100, 100) };
            crop.Show();
            UI.Reset();
            UI.CloseDialog();
            // A drag from (50, 50) up and left to (10, 10) must be refused with the message
            // checked below.
            Drag(crop, new Point(50, 50), new Point(10, 10));
            Assert.Equal("Crop image|Error in crop rectangle, draw from left to right and from top to bottom.", UI.Seen[0]);
            UI.Close(crop);
            UI.Close(frm);
        }

        [Fact]
        public void PasteAddsOwnCopyAndOrderChanges()
        {
            frmLayout frm = UI.Start();
            PictureBox pb = UI.AddPicture(frm, UI.NewPicture());
            UI.Select(frm, pb);
            UI.Ctl<ToolStripMenuItem>(frm, "copyToolStripMenuItem").PerformClick();
            UI.Ctl<ToolStripMenuItem>(frm, "pasteToolStripMenuItem").PerformClick();
            PictureBox copy = Paper(frm).Controls.OfType<PictureBox>().Single(p => p != pb);
            Assert.Equal(pb.Size, copy.Size);
            // The pasted copy gets its own temp path and file, separate from the original's.
            Assert.NotEqual(pb.Image.Tag, copy.Image.Tag);
            Assert.True(File.Exists((string)copy.Image.Tag));
            UI.Ctl<ToolStripMenuItem>(frm, "sendToBackToolStripMenuItem").PerformClick();
            // In a Windows Forms control collection index 0 is the front. Of two pictures, the one
            // sent to back sits at index 1 and returns to 0 when brought to front.
            Assert.Equal(1, Paper(frm).Controls.GetChildIndex(pb));
            UI.Ctl<ToolStripMenuItem>(frm, "bringToFrontToolStripMenuItem").PerformClick();
            Assert.Equal(0, Paper(frm).Controls.GetChildIndex(pb));
            UI.Close(frm);
        }

        [Fact]
        public void CloseDeletesTempFiles()
        {
            frmLayout frm = UI.Start();
            string tmp = (string)UI.AddPicture(frm, UI.NewPicture()).Image.Tag;
            UI.Close(frm);
            // Closing the form removes the temp file of each picture.
            Assert.False(File.Exists(tmp));
        }

        [Fact]
        public void PictBoxTransp2PaintsNoBackground()
        {
            PictBoxTransp2 pb = new PictBoxTransp2 { BackColor = Color.Red, Size = new Size(4, 4) };
            Bitmap bmp = new Bitmap(4, 4);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Blue);
                // The blue bitmap stays blue at (1, 1), so OnPaintBackground draws nothing despite
                // the red BackColor.
                UI.Call(pb, "OnPaintBackground", new PaintEventArgs(g, new Rectangle(0, 0, 4, 4)));
            }
            Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(1, 1).ToArgb());
        }
    }
}
