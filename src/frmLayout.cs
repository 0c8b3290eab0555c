/*
 * A Windows Forms layout editor: pictures from image files, or from the page PNGs a conversion
 * dialog writes next to a chosen PDF, become PictureBoxes on pnlPaper. pnlPaper is a panel sized
 * to the printer paper and the zoom, where pictures are moved, resized, rotated, cropped, copied
 * and stacked, then printed or exported as PDF or PNG. Each picture shows a display-resolution
 * bitmap, while its Image.Tag holds the path of a full-resolution temp PNG beside the source file;
 * rotate and crop rewrite that file, and print and export read it. The printable size in
 * hundredths of an inch (pgSetPaperW, pgSetPaperH) is the common unit: setPaper turns it into
 * panel pixels, and print, export and the mm readouts divide it back by the panel size. Temp files
 * are deleted when their picture is deleted and when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using PdfToImage;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace FreeLayout
{
    public class frmLayout : Form
    {    
        /// <summary>
        /// Supplies the message dictionaries that setLang loads into msgs, one per item of cmbLang.
        /// </summary>
        clsMsg_lang lang = new clsMsg_lang();
        /// <summary>
        /// A non-empty compRC() result opens frmRegistr at load and makes print and PNG export call
        /// clsRoutines.makeWm.
        /// </summary>
        clsDefend dfnd = new clsDefend();

        /// <summary>
        /// Owns timer1, toolTip1 and contextMenuStrip1, so Dispose releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// UI texts by key for the current language; setLang must fill it before setPaper or the
        /// file filter read it, which frmLayout_Load keeps by calling setLang first.
        /// </summary>
        Dictionary<string, string> msgs;
        private PrintDialog printDialog1;
        private TextBox tbPrinter;
        private Button btnPrinter;
        private Label lblPrinter;
        private OpenFileDialog openFileDialog1;
        /// <summary>
        /// Starts from the default printer in frmLayout_Load and is replaced only when the printer
        /// or page setup dialog returns OK; print and both exports read it and pageSet.
        /// </summary>
        private PrinterSettings printSet;
        private PageSettings pageSet;
        private Button btnSubor;
        private TextBox tbSubory;
        private Label lblFiles;
        private Label lblPaper;
        private ComboBox cmbZoom;
        private Label lblZoom;
        private Panel pnlPaper;
        /// <summary>
        /// Polls the cursor at the Timer's default interval, since none is set; it is enabled only
        /// between a left press and release on a picture or on the resize handle.
        /// </summary>
        private Timer timer1;
        private Button btnRotLeft;
        private Button btnRotRight;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLayout));
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.tbPrinter = new System.Windows.Forms.TextBox();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tbSubory = new System.Windows.Forms.TextBox();
            this.lblFiles = new System.Windows.Forms.Label();
            this.lblPaper = new System.Windows.Forms.Label();
            this.cmbZoom = new System.Windows.Forms.ComboBox();
            this.lblZoom = new System.Windows.Forms.Label();
            this.pnlPaper = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnPdfExp = new System.Windows.Forms.Button();
            this.btnImgExp = new System.Windows.Forms.Button();
            this.btnCrop = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnRotRight = new System.Windows.Forms.Button();
            this.btnRotLeft = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblSelectedDoc = new System.Windows.Forms.Label();
            this.tbLocation = new System.Windows.Forms.TextBox();
            this.tbSize = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDocSize = new System.Windows.Forms.Label();
            this.lblLeftTop = new System.Windows.Forms.Label();
            this.cmbLang = new System.Windows.Forms.ComboBox();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.btnSubor = new System.Windows.Forms.Button();
            this.btnPgSet = new System.Windows.Forms.Button();
            this.btnPrinter = new System.Windows.Forms.Button();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.contextMenuStrip1.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // tbPrinter
            // 
            this.tbPrinter.Location = new System.Drawing.Point(68, 26);
            this.tbPrinter.Name = "tbPrinter";
            this.tbPrinter.ReadOnly = true;
            this.tbPrinter.Size = new System.Drawing.Size(265, 20);
            this.tbPrinter.TabIndex = 0;
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(5, 29);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(51, 13);
            this.lblPrinter.TabIndex = 86;
            this.lblPrinter.Text = "Tlačiareň";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // tbSubory
            // 
            this.tbSubory.Location = new System.Drawing.Point(69, 3);
            this.tbSubory.Name = "tbSubory";
            this.tbSubory.ReadOnly = true;
            this.tbSubory.Size = new System.Drawing.Size(695, 20);
            this.tbSubory.TabIndex = 88;
            // 
            // lblFiles
            // 
            this.lblFiles.AutoSize = true;
            this.lblFiles.Location = new System.Drawing.Point(5, 6);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Size = new System.Drawing.Size(40, 13);
            this.lblFiles.TabIndex = 90;
            this.lblFiles.Text = "Súbory";
            this.lblFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblFiles_MouseClick);
            // 
            // lblPaper
            // 
            this.lblPaper.AutoSize = true;
            this.lblPaper.Location = new System.Drawing.Point(391, 30);
            this.lblPaper.Name = "lblPaper";
            this.lblPaper.Size = new System.Drawing.Size(37, 13);
            this.lblPaper.TabIndex = 91;
            this.lblPaper.Text = "Papier";
            // 
            // cmbZoom
            // 
            this.cmbZoom.FormattingEnabled = true;
            this.cmbZoom.Items.AddRange(new object[] {
            "25",
            "50",
            "75",
            "100",
            "125",
            "150",
            "200"});
            this.cmbZoom.Location = new System.Drawing.Point(74, 50);
            this.cmbZoom.Name = "cmbZoom";
            this.cmbZoom.Size = new System.Drawing.Size(56, 21);
            this.cmbZoom.TabIndex = 92;
            this.cmbZoom.SelectedIndexChanged += new System.EventHandler(this.cmbZoom_SelectedIndexChanged);
            this.cmbZoom.Enter += new System.EventHandler(this.cmbZoom_Enter);
            // 
            // lblZoom
            // 
            this.lblZoom.AutoSize = true;
            this.lblZoom.Location = new System.Drawing.Point(5, 54);
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Size = new System.Drawing.Size(68, 13);
            this.lblZoom.TabIndex = 93;
            this.lblZoom.Text = "Zväčšenie %";
            // 
            // pnlPaper
            // 
            this.pnlPaper.AllowDrop = true;
            this.pnlPaper.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pnlPaper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlPaper.Location = new System.Drawing.Point(0, 0);
            this.pnlPaper.Name = "pnlPaper";
            this.pnlPaper.Size = new System.Drawing.Size(176, 204);
            this.pnlPaper.TabIndex = 94;
            this.pnlPaper.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPaper_Paint);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnPdfExp
            // 
            this.btnPdfExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnPdfExp.Image = global::FreeLayout.Properties.Resources.PdfDoc16;
            this.btnPdfExp.Location = new System.Drawing.Point(749, 46);
            this.btnPdfExp.Name = "btnPdfExp";
            this.btnPdfExp.Size = new System.Drawing.Size(24, 24);
            this.btnPdfExp.TabIndex = 109;
            this.toolTip1.SetToolTip(this.btnPdfExp, "PDF Export");
            this.btnPdfExp.UseVisualStyleBackColor = true;
            this.btnPdfExp.Click += new System.EventHandler(this.btnPdfExp_Click);
            // 
            // btnImgExp
            // 
            this.btnImgExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnImgExp.Image = global::FreeLayout.Properties.Resources.picture1_16x16;
            this.btnImgExp.Location = new System.Drawing.Point(772, 46);
            this.btnImgExp.Name = "btnImgExp";
            this.btnImgExp.Size = new System.Drawing.Size(24, 24);
            this.btnImgExp.TabIndex = 109;
            this.toolTip1.SetToolTip(this.btnImgExp, "PNG Export");
            this.btnImgExp.UseVisualStyleBackColor = true;
            this.btnImgExp.Click += new System.EventHandler(this.btnImgExp_Click);
            // 
            // btnCrop
            // 
            this.btnCrop.Enabled = false;
            this.btnCrop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCrop.Image = global::FreeLayout.Properties.Resources.image_crop16;
            this.btnCrop.Location = new System.Drawing.Point(726, 46);
            this.btnCrop.Name = "btnCrop";
            this.btnCrop.Size = new System.Drawing.Size(24, 24);
            this.btnCrop.TabIndex = 108;
            this.toolTip1.SetToolTip(this.btnCrop, "Orezať obrázok");
            this.btnCrop.UseVisualStyleBackColor = true;
            this.btnCrop.Click += new System.EventHandler(this.btnCrop_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnPrint.Image = global::FreeLayout.Properties.Resources.Printer_Text16;
            this.btnPrint.Location = new System.Drawing.Point(795, 46);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(24, 24);
            this.btnPrint.TabIndex = 98;
            this.toolTip1.SetToolTip(this.btnPrint, "Tlač");
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnDel
            // 
            this.btnDel.Enabled = false;
            this.btnDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnDel.Image = global::FreeLayout.Properties.Resources.Delete16;
            this.btnDel.Location = new System.Drawing.Point(703, 46);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(24, 24);
            this.btnDel.TabIndex = 97;
            this.toolTip1.SetToolTip(this.btnDel, "Odstrániť");
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnRotRight
            // 
            this.btnRotRight.Enabled = false;
            this.btnRotRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnRotRight.Image = global::FreeLayout.Properties.Resources.rotate_right16;
            this.btnRotRight.Location = new System.Drawing.Point(657, 46);
            this.btnRotRight.Name = "btnRotRight";
            this.btnRotRight.Size = new System.Drawing.Size(24, 24);
            this.btnRotRight.TabIndex = 96;
            this.toolTip1.SetToolTip(this.btnRotRight, "Otočiť vpravo");
            this.btnRotRight.UseVisualStyleBackColor = true;
            this.btnRotRight.Click += new System.EventHandler(this.btnRotRight_Click);
            // 
            // btnRotLeft
            // 
            this.btnRotLeft.Enabled = false;
            this.btnRotLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnRotLeft.Image = global::FreeLayout.Properties.Resources.rotate_left16;
            this.btnRotLeft.Location = new System.Drawing.Point(680, 46);
            this.btnRotLeft.Name = "btnRotLeft";
            this.btnRotLeft.Size = new System.Drawing.Size(24, 24);
            this.btnRotLeft.TabIndex = 95;
            this.toolTip1.SetToolTip(this.btnRotLeft, "Otočiť vľavo");
            this.btnRotLeft.UseVisualStyleBackColor = true;
            this.btnRotLeft.Click += new System.EventHandler(this.btnRotLeft_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.bringToFrontToolStripMenuItem,
            this.sendToBackToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(148, 92);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::FreeLayout.Properties.Resources.CopyHS;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Enabled = false;
            this.pasteToolStripMenuItem.Image = global::FreeLayout.Properties.Resources.PasteHS;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // bringToFrontToolStripMenuItem
            // 
            this.bringToFrontToolStripMenuItem.Image = global::FreeLayout.Properties.Resources.BringToFrontHS;
            this.bringToFrontToolStripMenuItem.Name = "bringToFrontToolStripMenuItem";
            this.bringToFrontToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.bringToFrontToolStripMenuItem.Text = "Bring to Front";
            this.bringToFrontToolStripMenuItem.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
            // 
            // sendToBackToolStripMenuItem
            // 
            this.sendToBackToolStripMenuItem.Image = global::FreeLayout.Properties.Resources.SendToBackHS;
            this.sendToBackToolStripMenuItem.Name = "sendToBackToolStripMenuItem";
            this.sendToBackToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.sendToBackToolStripMenuItem.Text = "Send to Back";
            this.sendToBackToolStripMenuItem.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
            // 
            // lblSelectedDoc
            // 
            this.lblSelectedDoc.AutoSize = true;
            this.lblSelectedDoc.Location = new System.Drawing.Point(133, 54);
            this.lblSelectedDoc.Name = "lblSelectedDoc";
            this.lblSelectedDoc.Size = new System.Drawing.Size(95, 13);
            this.lblSelectedDoc.TabIndex = 99;
            this.lblSelectedDoc.Text = "Vybratý dokument:";
            // 
            // tbLocation
            // 
            this.tbLocation.Location = new System.Drawing.Point(328, 50);
            this.tbLocation.Name = "tbLocation";
            this.tbLocation.ReadOnly = true;
            this.tbLocation.Size = new System.Drawing.Size(61, 20);
            this.tbLocation.TabIndex = 100;
            this.tbLocation.Text = "9999, 9999";
            // 
            // tbSize
            // 
            this.tbSize.Location = new System.Drawing.Point(473, 50);
            this.tbSize.Name = "tbSize";
            this.tbSize.ReadOnly = true;
            this.tbSize.Size = new System.Drawing.Size(61, 20);
            this.tbSize.TabIndex = 101;
            this.tbSize.Text = "9999, 9999";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(532, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 102;
            this.label1.Text = "mm";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(398, 190);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 103;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(388, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 104;
            this.label3.Text = "mm";
            // 
            // lblDocSize
            // 
            this.lblDocSize.AutoSize = true;
            this.lblDocSize.Location = new System.Drawing.Point(413, 54);
            this.lblDocSize.Name = "lblDocSize";
            this.lblDocSize.Size = new System.Drawing.Size(62, 13);
            this.lblDocSize.TabIndex = 105;
            this.lblDocSize.Text = "Veľkosť XY";
            // 
            // lblLeftTop
            // 
            this.lblLeftTop.AutoSize = true;
            this.lblLeftTop.Location = new System.Drawing.Point(227, 54);
            this.lblLeftTop.Name = "lblLeftTop";
            this.lblLeftTop.Size = new System.Drawing.Size(94, 13);
            this.lblLeftTop.TabIndex = 106;
            this.lblLeftTop.Text = "Ľavý horný roh XY";
            // 
            // cmbLang
            // 
            this.cmbLang.FormattingEnabled = true;
            this.cmbLang.Items.AddRange(new object[] {
            "English",
            "Slovensky",
            "Česky"});
            this.cmbLang.Location = new System.Drawing.Point(567, 48);
            this.cmbLang.Name = "cmbLang";
            this.cmbLang.Size = new System.Drawing.Size(88, 21);
            this.cmbLang.TabIndex = 107;
            this.cmbLang.SelectedIndexChanged += new System.EventHandler(this.cmbLang_SelectedIndexChanged);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.AutoScroll = true;
            this.pnlContainer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContainer.Controls.Add(this.pnlPaper);
            this.pnlContainer.Location = new System.Drawing.Point(3, 77);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(887, 540);
            this.pnlContainer.TabIndex = 110;
            // 
            // btnSubor
            // 
            this.btnSubor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSubor.Image = global::FreeLayout.Properties.Resources.openHS;
            this.btnSubor.Location = new System.Drawing.Point(770, 1);
            this.btnSubor.Name = "btnSubor";
            this.btnSubor.Size = new System.Drawing.Size(24, 24);
            this.btnSubor.TabIndex = 89;
            this.btnSubor.UseVisualStyleBackColor = true;
            this.btnSubor.Click += new System.EventHandler(this.btnSubor_Click);
            // 
            // btnPgSet
            // 
            this.btnPgSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnPgSet.Image = global::FreeLayout.Properties.Resources.DocumentHS;
            this.btnPgSet.Location = new System.Drawing.Point(362, 24);
            this.btnPgSet.Name = "btnPgSet";
            this.btnPgSet.Size = new System.Drawing.Size(24, 24);
            this.btnPgSet.TabIndex = 85;
            this.btnPgSet.UseVisualStyleBackColor = true;
            this.btnPgSet.Click += new System.EventHandler(this.btnPgSet_Click);
            // 
            // btnPrinter
            // 
            this.btnPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnPrinter.Image = global::FreeLayout.Properties.Resources.Lupa16;
            this.btnPrinter.Location = new System.Drawing.Point(336, 24);
            this.btnPrinter.Name = "btnPrinter";
            this.btnPrinter.Size = new System.Drawing.Size(24, 24);
            this.btnPrinter.TabIndex = 85;
            this.btnPrinter.UseVisualStyleBackColor = true;
            this.btnPrinter.Click += new System.EventHandler(this.btnPrinter_Click);
            // 
            // frmLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 620);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.btnPdfExp);
            this.Controls.Add(this.btnImgExp);
            this.Controls.Add(this.btnCrop);
            this.Controls.Add(this.cmbLang);
            this.Controls.Add(this.lblLeftTop);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbSize);
            this.Controls.Add(this.tbLocation);
            this.Controls.Add(this.lblSelectedDoc);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblZoom);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnRotRight);
            this.Controls.Add(this.btnRotLeft);
            this.Controls.Add(this.cmbZoom);
            this.Controls.Add(this.lblPaper);
            this.Controls.Add(this.lblFiles);
            this.Controls.Add(this.btnSubor);
            this.Controls.Add(this.tbSubory);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.btnPgSet);
            this.Controls.Add(this.btnPrinter);
            this.Controls.Add(this.tbPrinter);
            this.Controls.Add(this.lblDocSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLayout";
            this.Text = "Rozvrhnutie tlače";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLayout_FormClosing);
            this.Load += new System.EventHandler(this.frmLayout_Load);
            this.ResizeEnd += new System.EventHandler(this.frmLayout_ResizeEnd);
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

       #endregion

        /// <summary>
        /// Parses mode into the static sMode; text that is not a whole number from 0 to 255, such
        /// as "abc" or "300", leaves 255.
        /// </summary>
        public frmLayout(string mode)
        {
            InitializeComponent();
            if (!byte.TryParse(mode, out sMode)) sMode = 255;
        }
        /// <summary>
        /// Without a mode, sMode is 255, the same as for unparsable text; sMode is static, so the
        /// form built last sets it for all.
        /// </summary>
        public frmLayout()
        {
            InitializeComponent();
            sMode = 255;
        }

        /// <summary>
        /// Order matters here: setLang fills msgs before setPaper and the file filter use it, and
        /// the display DPI is read before setPaper turns paper size into pixels.
        /// </summary>
        private void frmLayout_Load(object sender, EventArgs e)
        {
            // A non-empty dfnd.compRC() result shows the frmRegistr dialog before the rest of the
            // setup.
            if (!dfnd.compRC().Equals("")) callRgstr();
            
            this.DoubleBuffered = true;
            // The minimum width keeps the button row up to btnPrint in view, plus the 40-pixel
            // right margin.
            this.MinimumSize = new System.Drawing.Size(btnPrint.Left + btnPrint.Width + rightMarg, pnlPaper.Top + rightMarg);
            cmbLang.SelectedIndex = Properties.Settings.Default.language;
            setLang(cmbLang.SelectedIndex);
            setFormSize();

            // Display DPI comes from a Graphics of the form and drives every conversion between
            // inches and screen pixels.
            Graphics g = this.CreateGraphics();
            dpiXdisp = g.DpiX; dpiYdisp = g.DpiY;
            g.Dispose();
            // Hundredths of an inch per display pixel: at 96 DPI, 100 / 96 = 1.0417, the fields'
            // starting value.
            koef100InchPixX = 100 / dpiXdisp; koef100InchPixY = 100 / dpiYdisp;
            
            // A new PrintDocument supplies the default printer's settings.
            PrintDocument pd = new PrintDocument();
            pageSet = pd.DefaultPageSettings;
            printSet = pd.PrinterSettings;
            tbPrinter.Text = printSet.PrinterName;
            setPaper();
            // Index 3 is "100"; selecting it runs cmbZoom_SelectedIndexChanged with a ratio of 100
            // / 100 = 1, so nothing is rescaled.
            cmbZoom.SelectedIndex = 3;
            openFileDialog1.InitialDirectory = Adresar;
            // Filter index 1 lists the image types and index 2 lists PDF; btnSubor_Click switches
            // on that index.
            openFileDialog1.Filter = msgs["images"] + " |*.bmp;*.jpg;*.tif;*.gif;*.png; |PDF |*.pdf";
            // The one resize handle is made here and reused; addResizeSymbol moves it onto
            // whichever picture is selected.
            resizePb = createPbResize();
            setLabels();
        }

        /// <summary>
        /// The dialog starts from the current settings. On OK the page settings become the chosen
        /// printer's defaults, so an earlier page setup is replaced, and setPaper then resizes the
        /// panel.
        /// </summary>
        private void btnPrinter_Click(object sender, EventArgs e)
        {
            printDialog1.PrinterSettings = printSet;
            if(printDialog1.ShowDialog() == DialogResult.OK)
            {
                printSet = printDialog1.PrinterSettings;
                pageSet = printDialog1.PrinterSettings.DefaultPageSettings;
                tbPrinter.Text = printSet.PrinterName;
                setPaper();
            }
        }

        /// <summary>
        /// Adds one image file, or every page PNG of a PDF, as new pictures; the file name is
        /// appended to tbSubory either way, even when the PDF conversion is cancelled.
        /// </summary>
        private void btnSubor_Click(object sender, EventArgs e)
        {
            string[] pdfImgs = null;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tbSubory.Text += " " + Path.GetFileName(openFileDialog1.FileName);
                switch (openFileDialog1.FilterIndex)
                {
                    case 1: //image
                        getDisplayImg(openFileDialog1.FileName, false);
                        break;
                    case 2: //PDF
                        string pdfImgExt = ".png";
                        string dirFoPdf = Path.GetDirectoryName(openFileDialog1.FileName);
                        string fileFoPdf = Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
                        string pdfImgName = Path.Combine(dirFoPdf, fileFoPdf + pdfImgExt);

                        // The dialog gets the PDF path and the PNG base name; its imgResolut is
                        // the resolution of the page images, which getDisplayImg uses to size them
                        // for the screen.
                        frmConvPdfOpt frmCPO = new frmConvPdfOpt(openFileDialog1.FileName, pdfImgName);
                        frmCPO.ShowDialog();
                        dpiXimg = frmCPO.imgResolut;
                        dpiYimg = dpiXimg;
                        // Only a finished conversion is read, and only its page files: the PDF's name,
                        // the page number and .png. Other PNGs in the folder are the user's own.
                        if (frmCPO.DialogResult == DialogResult.OK && Directory.Exists(dirFoPdf))
                        {
                            // The pattern also matches other PNGs that start with the PDF's name.
                            // The check below keeps only those whose remainder is digits alone:
                            // for report.pdf it keeps report1.png and report12.png, but not
                            // report_old.png or report-1.png.
                            pdfImgs = Directory.GetFiles(dirFoPdf, fileFoPdf + "*" + pdfImgExt);
                            string errMessag = "";
                            foreach (string pdfImg in pdfImgs)
                                if (int.TryParse(Path.GetFileNameWithoutExtension(pdfImg).Substring(fileFoPdf.Length), System.Globalization.NumberStyles.None, null, out _)) 
                                {
                                    // Each page is tried on its own, so the rest still load and
                                    // every failing page is listed in one message at the end.
                                    try { getDisplayImg(pdfImg, true); }
                                    catch (Exception ex) { errMessag += msgs["pdfproblem"] + " " + pdfImg + " (" + ex.Message + ").\n"; }
                                }
                            if (errMessag != string.Empty) MessageBox.Show(errMessag, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        frmCPO.Dispose();
                        break;
                }
            }
        }

        /// <summary>
        /// On OK both page and printer settings come from the dialog, and setPaper resizes the
        /// panel to match.
        /// </summary>
        private void btnPgSet_Click(object sender, EventArgs e)
        {
            pageSetupDialog1.PageSettings = pageSet;
            if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
            {
                pageSet = pageSetupDialog1.PageSettings;
                printSet = pageSetupDialog1.PrinterSettings;
                setPaper();
            }
        }
        /// <summary>
        /// Creates a picture box with the shared mouse handlers and places it on pnlPaper; setting
        /// Parent takes it out of the form's Controls, where it was first added. pbIndex is then
        /// raised so the next name, such as pctBox4 after pctBox3, stays unique, which the temp
        /// file names rely on.
        /// </summary>
        private PictureBox createPictBox(string pbName, Size pbSize1, Point pnt1)
        {
            PictureBox pictBox1 = new PictureBox();

            pictBox1.Name = pbName;
            pictBox1.BorderStyle = BorderStyle.None;
            pictBox1.Location =  pnt1;
            pictBox1.Size = pbSize1;
            pictBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictBox1.Capture = false;
            pictBox1.MouseDown += new MouseEventHandler(pb_MouseDown);
            pictBox1.MouseUp += new MouseEventHandler(pb_MouseUp);
            pictBox1.Click += new EventHandler(pb_Click);

            this.Controls.Add(pictBox1);
            pictBox1.Parent = pnlPaper;
            pictBox1.BackColor = Color.Transparent;
            
            pbIndex++;
            return pictBox1;
        }

        /// <summary>
        /// Derives the panel size from the paper by dividing hundredths of an inch by hundredths
        /// per pixel. At 96 DPI, 827 / 1.0417 gives 794 pixels and 1169 gives 1122, so at 50 % zoom
        /// the portrait panel is 397 x 561. Landscape swaps the two sides.
        /// </summary>
        private void setPaper()
        {
            pgSetPaperW = (int)pageSet.PrintableArea.Width;
            pgSetPaperH = (int)pageSet.PrintableArea.Height;
            // Mono leaves PrintableArea empty; PaperSize is in the same hundredths of an inch, portrait.
            if (pageSet.PrintableArea.IsEmpty) { pgSetPaperW = pageSet.PaperSize.Width; pgSetPaperH = pageSet.PaperSize.Height; }
            paperPixX = (int)Math.Round(pgSetPaperW / koef100InchPixX, 0);
            paperPixY = (int)Math.Round(pgSetPaperH / koef100InchPixY, 0);
            // pgSetPaperW and pgSetPaperH stay in portrait order; only the panel is swapped for
            // landscape, and print and export undo it with the same swap.
            if (pageSet.Landscape) pnlPaper.Size = new Size((int)(paperPixY * scaleP), (int)(paperPixX * scaleP));
                else pnlPaper.Size = new Size((int)(paperPixX * scaleP), (int)(paperPixY * scaleP)); 
            changeControls();
            string msg1, msgPortraitLand;
            // Hundredths of an inch to mm: value / 100 * inch2mm (25.4), so 827 becomes 210 mm.
            msg1 = ", " + Math.Round((decimal)pgSetPaperW / 100 * clsConst.inch2mm, 0) + " mm x " + Math.Round((decimal)pgSetPaperH / 100 * clsConst.inch2mm, 0) + " mm";
            msgPortraitLand = ", " + msgs["orientation"]+ " " + (pageSet.Landscape ? msgs["landscape"] : msgs["portrait"]);
            // Replaces the bare paper title set by setLang with the paper name, size in mm and
            // orientation.
            lblPaper.Text = msgs["paper"] + pageSet.PaperSize.PaperName + msg1 + msgPortraitLand;
            pnlPaper.Invalidate();
        }

        /// <summary>
        /// Draws a dotted blue grid in quarters. The step is the integer width / 4, and lines are
        /// drawn while i is below width / step: for a width of 794 the step is 198, giving lines at
        /// 0, 198, 396, 594 and 792.
        /// </summary>
        private void pnlPaper_Paint(object sender, PaintEventArgs e)
        {
            int count = 4;
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float lineWidth = pnlPaper.Width / count, lineHeight = pnlPaper.Height / count;
            Pen p = new Pen(System.Drawing.Color.Blue);
            p.DashStyle = DashStyle.Dot;
            for (int i = 0; i < pnlPaper.Width / lineWidth; i++)
            {
                g.DrawLine(p, i * lineWidth, 0, i * lineWidth, pnlPaper.Height);
            }
            for (int i = 0; i < pnlPaper.Height / lineHeight; i++)
            {
                g.DrawLine(p, 0, i * lineHeight, pnlPaper.Width, i * lineHeight);
            }
            p.Dispose();
        }

        /// <summary>
        /// Fills the primary screen's working area less 10 pixels, 5 pixels in from its top-left
        /// corner, and keeps that width as the upper limit used by the zoom handler.
        /// </summary>
        private void setFormSize()
        {
            int offSet = 10;
            Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            this.Size = new System.Drawing.Size(rect.Width - offSet, rect.Height - offSet);
            this.Location = new System.Drawing.Point(offSet/2, offSet/2);
            screenWrkArX = rect.Width - offSet;
            screenWrkArY = rect.Height - offSet;
        }
        /// <summary>
        /// Builds the corner handle; its own mouse handlers start and stop resize mode, apart from
        /// the picture's move handlers.
        /// </summary>
        private PictureBox createPbResize()
        {
            PictureBox pb1 = new PictureBox();

            pb1.Name = pbResizeName;
            pb1.BorderStyle = BorderStyle.None;
            pb1.Size = new Size(pbResizeSize, pbResizeSize);
            pb1.SizeMode = PictureBoxSizeMode.StretchImage;
            pb1.Image = FreeLayout.Properties.Resources.ResizeCornerBlue;
            pb1.Cursor = Cursors.SizeNWSE;
            pb1.BackColor = Color.Transparent;
            pb1.MouseDown += new MouseEventHandler(pbResize_MouseDown);
            pb1.MouseUp += new MouseEventHandler(pbResize_MouseUp);

            return pb1;
        }

        /// <summary>
        /// Keeps the open-file button 40 pixels from the right edge and stretches tbSubory to end 5
        /// pixels before it; it is called whenever the form width changes.
        /// </summary>
        private void changeControls()
        {
            btnSubor.Left = this.Width - rightMarg - btnSubor.Width;
            tbSubory.Width = this.Width - tbSubory.Left - rightMarg - btnSubor.Width - 5;
        }

        /// <summary>
        /// Each handler of these buttons still checks selectedPb, so with nothing selected they do
        /// nothing.
        /// </summary>
        private void btnSetEnable(bool YesNo)
        {
            btnRotLeft.Enabled = YesNo;
            btnRotRight.Enabled = YesNo;
            btnDel.Enabled = YesNo;
            btnCrop.Enabled = YesNo;
        }
        /// <summary>
        /// Stores the zoom before a change, so the change handler can scale by new / old.
        /// </summary>
        private void cmbZoom_Enter(object sender, EventArgs e)
        {
            actualZoom = Convert.ToInt32(cmbZoom.SelectedItem);
        }

        /// <summary>
        /// Scales the panel and every picture by new zoom / old zoom, so pictures keep their place
        /// on the paper. From 100 to 50 the ratio is 0.5: a 794-pixel panel becomes 397, and a
        /// picture at (200, 100), 300 wide, moves to (100, 50) and is 150 wide. The form is then
        /// widened to fit the panel, up to the screen width.
        /// </summary>
        private void cmbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbZoom.SelectedIndex > -1)
            {
                float actualZoomNew = Convert.ToSingle(cmbZoom.SelectedItem);
                scaleP = Convert.ToSingle(cmbZoom.SelectedItem) / 100;
                float koef01 = actualZoomNew / actualZoom;
                actualZoom = actualZoomNew;
                // Here the panel size is scaled by the ratio, while setPaper computes it from
                // scaleP; the two agree up to rounding.
                pnlPaper.Size = new Size((int)(pnlPaper.Width * koef01), (int)(pnlPaper.Height * koef01));

                if (pnlContainer.Location.X + pnlPaper.Size.Width + rightMarg < screenWrkArX)
                {
                    this.Width = pnlContainer.Location.X + pnlPaper.Size.Width + rightMarg;
                }
                else this.Width = screenWrkArX;
                changeControls();
                int newPbWidth, newPbHeight, newPbLeft, newPbTop;
                foreach (PictureBox pb1 in pnlPaper.Controls)
                {
                    if (pb1.Name != pbResizeName)
                    {
                    newPbWidth = (int)Math.Round(pb1.Width * koef01, 0);
                    newPbHeight = (int)Math.Round(pb1.Height * koef01, 0);
                    newPbLeft = (int)Math.Round(pb1.Left * koef01, 0);
                    newPbTop = (int)Math.Round(pb1.Top * koef01, 0);
                    pb1.SetBounds(newPbLeft, newPbTop, newPbWidth, newPbHeight);
                        // The picture with the FixedSingle border is the selected one; it is taken
                        // again so the handle can be placed on it.
                        if (pb1.BorderStyle == BorderStyle.FixedSingle) selectedPb = pb1;
                    }
                }
                if (selectedPb != null) 
                {
                    resizePb.Location = new Point(selectedPb.Left + selectedPb.Width - resizePb.Width, selectedPb.Top + selectedPb.Height - resizePb.Height);
                }
            }
            pnlPaper.Invalidate();
        }

        /// <summary>
        /// A left press selects the picture, puts the handle on it and starts a move; pointMove
        /// keeps the grab point inside the picture for timer1_Tick.
        /// </summary>
        private void pb_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left: //Запоминаем координаты нажатия для дальнейшего перемещения и устанавливаем флаг canMove            

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeAll;
                    // The border is set in pb_Click: under Mono a border change makes the window
                    // anew, and one made while the button is down misses the release.
                    selectedPb = sender as PictureBox;
                    addResizeSymbol();
                    btnSetEnable(true);
                    pointMove = e.Location;
                    canMove = true;
                    timer1.Enabled = true;

                    break;
                // The menu opens on selectedPb, the picture last pressed with the left button, at
                // the cursor position in its own coordinates.
                case MouseButtons.Right:
                    if (selectedPb != null)
                    {
                        Point locationOnForm = selectedPb.PointToClient(System.Windows.Forms.Cursor.Position);
                        contextMenuStrip1.Show(selectedPb, locationOnForm);
                    }
                    break;
            }
        }

        /// <summary>
        /// Stops the move and shows the new position in mm.
        /// </summary>
        private void pb_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (selectedPb != null)
            {
                canMove = false;
                timer1.Enabled = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                setLabels();
            }
            
        }
        /// <summary>
        /// Gives the clicked picture the only FixedSingle border, which the zoom handler uses to
        /// find the selection, and moves the handle onto it.
        /// </summary>
        private void pb_Click(object sender, EventArgs e)
        {
            if (selectedPb != null)
            {
                foreach (PictureBox pb in pnlPaper.Controls)
                {//there is only one item with FixedSingle, others sets to None when clear
                    pb.BorderStyle = BorderStyle.None;
                    try { selectedPb.Controls.RemoveByKey(pbResizeName); }   catch { }
                }
                selectedPb = sender as PictureBox;
                selectedPb.BorderStyle = BorderStyle.FixedSingle;
                addResizeSymbol();
                // A window made anew goes on top of its siblings; this gives the screen back the
                // order of pnlPaper.Controls, which print and export follow.
                Control[] order = new Control[pnlPaper.Controls.Count];
                pnlPaper.Controls.CopyTo(order, 0);
                // Going from last to first, the final BringToFront puts order[0] on top, so the
                // z-order ends as it was listed.
                for (int i = order.Length - 1; i >= 0; i--) order[i].BringToFront();
            }
        }

        /// <summary>
        /// Resize takes precedence over move. A resize adds the cursor's offset from the grab point
        /// on the handle: grabbed at (8, 8) with the cursor now at (13, 6), it adds 5 to the width
        /// and takes 2 from the height, and the anchored handle follows the new corner. A move
        /// keeps the grab point under the cursor: grabbed at (10, 5) with the cursor at panel (110,
        /// 205), it puts the picture at (100, 200).
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (selectedPb != null)
            {
                if (resizeMode)
                {
                    Point cTop = resizePb.PointToClient(System.Windows.Forms.Cursor.Position);
                    selectedPb.Width += cTop.X - pointMove.X;
                    selectedPb.Height += cTop.Y - pointMove.Y;
                }
                else
                {
                    if (canMove)
                    {
                        Point cTop = pnlPaper.PointToClient(System.Windows.Forms.Cursor.Position);
                        selectedPb.Location = new Point(cTop.X - pointMove.X, cTop.Y - pointMove.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps width and height, as a 90-degree turn does, then turns both the shown bitmap and
        /// the full-resolution file named in Tag.
        /// </summary>
        private void btnRotRight_Click(object sender, EventArgs e)
        {
            if (selectedPb != null)
            {
                selectedPb.Size = new Size(selectedPb.Height, selectedPb.Width);
                selectedPb.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                selectedPb.Invalidate();
                if (selectedPb.Image.Tag != null)
                {
                    string saveFileName = selectedPb.Image.Tag.ToString();
                    // The file is read into memory, so it is not held open, then rotated and saved
                    // as PNG under the same name. A failure there leaves the display rotated but the
                    // file not.
                    if (File.Exists(saveFileName))
            {
                        Image img1 = Image.FromStream(new MemoryStream(File.ReadAllBytes(saveFileName)));
                        try { img1.RotateFlip(RotateFlipType.Rotate90FlipNone); img1.Save(saveFileName, ImageFormat.Png); }
                        catch { MessageBox.Show(msgs["outOFMemory"], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }                        
                        img1.Dispose();
        }
                }
            }
        }

        /// <summary>
        /// The same steps as btnRotRight_Click, with a 270-degree turn.
        /// </summary>
        private void btnRotLeft_Click(object sender, EventArgs e)
        {
            if (selectedPb != null)
            {
                selectedPb.Size = new Size(selectedPb.Height, selectedPb.Width);
                selectedPb.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                selectedPb.Invalidate();
                if (selectedPb.Image.Tag != null)
                {
                    string saveFileName = selectedPb.Image.Tag.ToString().Replace(dontDeleFile, "");
                    if (File.Exists(saveFileName))
                    {
                        Image img1 = Image.FromStream(new MemoryStream(File.ReadAllBytes(saveFileName)));
                        try { img1.RotateFlip(RotateFlipType.Rotate270FlipNone); img1.Save(saveFileName, ImageFormat.Png); }
                        catch { MessageBox.Show(msgs["outOFMemory"], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }
                        img1.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Removes the picture, frees its bitmap and deletes its temp file; the editing buttons are
        /// disabled only once no picture is left.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (selectedPb != null)
            {
                Image img1 = selectedPb.Image;
                string fileToDelte = "";
                if (img1.Tag != null)
                {
                    fileToDelte = img1.Tag.ToString();
                }
                pnlPaper.Controls.Remove(selectedPb);
                img1.Dispose();
                // The removed picture is no longer selected, so rotate and crop do not touch it.
                selectedPb = null;
                try
                {
                    if (File.Exists(fileToDelte)) File.Delete(fileToDelte);
                }
                catch (Exception ex) { if (!string.IsNullOrEmpty(fileToDelte)) MessageBox.Show(msgs["cant_delete_file"] + fileToDelte + ", " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                pnlPaper.Invalidate(true);
                if (pnlPaper.Controls.Count == 0) btnSetEnable(false);
            }
        }

        /// <summary>
        /// Starts resize mode; pointMove is now the grab point inside the handle, which timer1_Tick
        /// compares with the cursor.
        /// </summary>
        private void pbResize_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            pointMove = e.Location;
            resizeMode = true;
            timer1.Enabled = true;
        }
        /// <summary>
        /// Ends the resize and shows the new size in mm.
        /// </summary>
        private void pbResize_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            resizeMode = false;
            timer1.Enabled = false;
            setLabels();
        }

        /// <summary>
        /// Makes the handle a child of the selected picture, in its bottom-right corner and
        /// anchored there, so it follows resizes until the next call moves it to another picture.
        /// </summary>
        private void addResizeSymbol()
        {
            resizePb.Parent = selectedPb;
            resizePb.BringToFront();
            resizePb.Left = selectedPb.Width - pbResizeSize;
            resizePb.Top = selectedPb.Height - pbResizeSize;
            resizePb.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        }

        /// <summary>
        /// Copies the current settings into printDocument1 before printing; Print raises PrintPage,
        /// and any exception it throws is shown in a message box.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            printDocument1.PrinterSettings = printSet;
            printDocument1.DefaultPageSettings = pageSet;
            try { printDocument1.Print(); }
            catch (Exception ex) { MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Prints one page, as HasMorePages stays false. Pictures are drawn from the last in
        /// pnlPaper.Controls to the first, so the topmost, at index 0, is drawn last and covers the
        /// rest as on screen. In portrait at 50 %, koef = 827 / 397 = 2.08312, so a picture at Left
        /// 100 prints at 208 hundredths of an inch.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            decimal koef, koef2;
            if (pageSet.Landscape)
            {
                // The factor is paper hundredths of an inch / panel pixels, at any zoom. In
                // landscape the paper sides are swapped to match the swapped panel.
                koef = Math.Round((decimal)pgSetPaperH / (decimal)pnlPaper.Width, 5);
                koef2 = Math.Round((decimal)pgSetPaperW / (decimal)pnlPaper.Height, 5);
            }
            else
            {
                koef = Math.Round((decimal)pgSetPaperW / (decimal)pnlPaper.Width, 5);
                koef2 = Math.Round((decimal)pgSetPaperH / (decimal)pnlPaper.Height, 5);
            }
            Graphics g = e.Graphics;
            // With GraphicsUnit.Display, printer coordinates are hundredths of an inch, the unit
            // of pgSetPaperW and pgSetPaperH.
            g.PageUnit = GraphicsUnit.Display;
            for (int idx = pnlPaper.Controls.Count - 1; idx >= 0; idx--)
            {
                // Each picture is tried on its own; a failure shows its message and the rest still
                // print.
                try
                {
                    if (pnlPaper.Controls[idx].GetType().Name == "PictureBox")
                    {
                        PictureBox pb1 = pnlPaper.Controls[idx] as PictureBox;
                        Rectangle rectFoDraw = new Rectangle();
                        rectFoDraw.X = (int)Math.Round(pb1.Left * koef, 0);
                        rectFoDraw.Y = (int)Math.Round(pb1.Top * koef2, 0);
                        rectFoDraw.Width = (int)Math.Round(pb1.Width * koef, 0);
                        rectFoDraw.Height = (int)Math.Round(pb1.Height * koef2, 0);
                        if (pb1.Image.Tag != null)
                        {
                            // Prints from the full-resolution file in Tag, not from the display
                            // bitmap; an untagged picture or a missing file is skipped.
                            string imgFile = pb1.Image.Tag.ToString();
                            if (File.Exists(imgFile))
                            {
                                // The image is disposed right after drawing, so the file is not
                                // held for rotate, crop or delete.
                                Image img1 = Image.FromFile(imgFile);
                                g.DrawImage(img1, rectFoDraw);
                                img1.Dispose();
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            //watermark
            if (!dfnd.compRC().Equals(""))
            {
                clsRoutines clr = new clsRoutines();
                clr.makeWm(new Size(pgSetPaperW, pgSetPaperH), g);
            }
            //watermark
        }

        /// <summary>
        /// Maps the panel to PDF points, 72 per inch, so hundredths of an inch times 0.72: 827
        /// becomes 595.44 points, and a 794-pixel panel at 100 % gives koef = 0.74992. Pictures are
        /// listed from index 0, the topmost, downward.
        /// </summary>
        private void btnPdfExp_Click(object sender, EventArgs e)
        {
            decimal pt72inch = 0.72m;
            decimal koef, koef2;
            if (pageSet.Landscape)
            {
                koef = Math.Round((decimal)pgSetPaperH * pt72inch / (decimal)pnlPaper.Width, 5);
                koef2 = Math.Round((decimal)pgSetPaperW * pt72inch / (decimal)pnlPaper.Height, 5);
            }
            else
            {
                koef = Math.Round((decimal)pgSetPaperW * pt72inch / (decimal)pnlPaper.Width, 5);
                koef2 = Math.Round((decimal)pgSetPaperH * pt72inch / (decimal)pnlPaper.Height, 5);
            }
            List<Image> imgList = new List<Image>();
            List<Rectangle> rectList = new List<Rectangle>();
            // exPdf pairs the two lists by position, so a rectangle is only added with its image;
            // a picture without a file is left out, as in print.
            foreach (PictureBox pb1 in pnlPaper.Controls)
            {
                Rectangle rectFoDraw = new Rectangle();
                rectFoDraw.X = (int)Math.Round(pb1.Left * koef, 0);
                rectFoDraw.Y = (int)Math.Round(pb1.Top * koef2, 0);
                rectFoDraw.Width = (int)Math.Round(pb1.Width * koef, 0);
                rectFoDraw.Height = (int)Math.Round(pb1.Height * koef2, 0);
                if (pb1.Image.Tag != null)
                {
                    string imgFile = pb1.Image.Tag.ToString();
                    if (File.Exists(imgFile))
                    {
                        // Each image stays loaded until the loop at the end disposes it, after
                        // createPdf has used the list.
                        imgList.Add(Image.FromFile(imgFile));
                        rectList.Add(rectFoDraw);
                    }
                }
            }
            clsExpPdf exPdf = new clsExpPdf();
            
            // Export runs only while the file last chosen in openFileDialog1 still exists, and its
            // folder becomes the save dialog's starting folder.
            if (File.Exists(openFileDialog1.FileName))
            {
                exPdf.initDir = Path.GetDirectoryName(openFileDialog1.FileName);//for save dialog
                Size sizePDF;
                if (pageSet.Landscape)
                {
                    // Page size in points, sides swapped in landscape as the panel is; the cast
                    // truncates, so 595.44 becomes 595.
                    sizePDF = new Size((int)((decimal)pgSetPaperH * pt72inch), (int)((decimal)pgSetPaperW * pt72inch));
                }
                else
                {
                    sizePDF = new Size((int)((decimal)pgSetPaperW * pt72inch), (int)((decimal)pgSetPaperH * pt72inch));
                }
                
                bool retV = exPdf.createPdf(imgList, rectList, sizePDF);
                if (!retV) { MessageBox.Show(msgs["cantwrite"], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);}
            }
            // Images loaded from the temp files are disposed whether or not the export ran.
            foreach (Image img1 in imgList) img1.Dispose();
        }

        /// <summary>
        /// PNG export at printer resolution, done by savePanelImages.
        /// </summary>
        private void btnImgExp_Click(object sender, EventArgs e)
        {
            savePanelImages();
        }

        /// <summary>
        /// Only the top row is laid out again after a drag resize; the panel keeps its zoom size.
        /// </summary>
        private void frmLayout_ResizeEnd(object sender, EventArgs e)
        {
            changeControls();
        }
        /// <summary>
        /// Shows the selected picture's top-left corner and size in mm, or clears both boxes when
        /// nothing is selected. At 50 % zoom and 96 DPI, koef1 = 794 / 397 = 2, so Left 50 is 100
        /// pixels at 100 %, and 100 / 96 * 25.4 = 26.46 shows as 26.
        /// </summary>
        private void setLabels()
        {
            if (selectedPb != null)
            {
                // Paper pixels / panel pixels maps any zoom back to 100 %, the paper's sides swapped
                // in landscape like the panel (as in printDocument1_PrintPage).
                decimal koef1 = Math.Round((decimal)(pageSet.Landscape ? paperPixY : paperPixX) / pnlPaper.Width, 5);
                decimal koef2 = Math.Round((decimal)(pageSet.Landscape ? paperPixX : paperPixY) / pnlPaper.Height, 5);
                // Pixels at 100 % divided by display DPI are inches; times 25.4 gives millimetres.
                int newLeft = (int)Math.Round(selectedPb.Left * koef1 / (decimal)dpiXdisp * clsConst.inch2mm, 0);
                int newTop = (int)Math.Round(selectedPb.Top * koef2 / (decimal)dpiYdisp * clsConst.inch2mm, 0);
                int newWidth = (int)Math.Round(selectedPb.Width * koef1 / (decimal)dpiXdisp * clsConst.inch2mm, 0);
                int newHeight = (int)Math.Round(selectedPb.Height * koef2 / (decimal)dpiXdisp * clsConst.inch2mm, 0);
                tbLocation.Text = string.Format("{0}, {1}", newLeft, newTop);
                tbSize.Text = string.Format("{0}, {1}", newWidth, newHeight);
            }
            else { tbLocation.Text = ""; tbSize.Text = ""; }
        }

        /// <summary>
        /// Deletes the temp file of each tagged picture as the form closes; a file that cannot be
        /// deleted is reported, and closing goes on.
        /// </summary>
        private void frmLayout_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (PictureBox pb1 in pnlPaper.Controls)
            {
                string fileToDelte = "";
                if (pb1.Image.Tag != null)
                {
                    fileToDelte = pb1.Image.Tag.ToString(); 
                    pb1.Image.Dispose();
                    try { if (File.Exists(fileToDelte)) File.Delete(fileToDelte); }
                    catch (Exception ex) { if (!string.IsNullOrEmpty(fileToDelte)) MessageBox.Show(msgs["cant_delete_file"] + fileToDelte + ", " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                }
            }
        }

        /// <summary>
        /// Puts the selected picture on the clipboard through ControlFactory, enables Paste and
        /// remembers the picture's file, so the paste can get its own copy of it.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selectedPb != null)
            {
                ControlFactory.CopyCtrl2ClipBoard(selectedPb);
                pasteToolStripMenuItem.Enabled = true;
                if (selectedPb.Image.Tag != null) copyPbTag = selectedPb.Image.Tag.ToString();
            }
        }

        /// <summary>
        /// Index 0 of pnlPaper.Controls is the top, and print and export draw in that order, so
        /// this also changes the stacking in the output.
        /// </summary>
        private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selectedPb != null)
            {
                selectedPb.BringToFront();
            }
        }

        /// <summary>
        /// Moves the picture to the last index, so print and export draw it first, under the
        /// others.
        /// </summary>
        private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selectedPb != null)
            {
                selectedPb.SendToBack();
            }
        }

        /// <summary>
        /// Adds the clipboard picture at the cursor, with a new name from pbIndex and the same
        /// three handlers createPictBox attaches. The copied file goes to a new temp PNG, so
        /// deleting or rotating one picture leaves the other's file alone.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PictureBox pb1 = ControlFactory.GetCtrlFromClipBoard() as PictureBox;
            pb1.MouseDown += new MouseEventHandler(pb_MouseDown);
            pb1.MouseUp += new MouseEventHandler(pb_MouseUp);
            pb1.Click += new EventHandler(pb_Click);
            pb1.Name = "pctBox" + pbIndex;
            if (!string.IsNullOrEmpty(copyPbTag))
            {
                string newCopyFile = getTmpFileName(copyPbTag, pb1.Name);
                if (File.Exists(copyPbTag))
                {
                    Image img1 = Image.FromFile(copyPbTag);
                    img1.Save(newCopyFile, ImageFormat.Png);
                    img1.Dispose();
                    pb1.Image.Tag = newCopyFile;
                }
            }
            // copyPbTag is cleared, so a further paste without a new copy gets no file and is left
            // out of print and export.
            copyPbTag = null;
            pnlPaper.Controls.Add(pb1);
            pbIndex++;
            pb1.Location = pnlPaper.PointToClient(System.Windows.Forms.Cursor.Position);
            pnlPaper.Invalidate();
        }

        /// <summary>
        /// The index is saved in the user settings, and frmLayout_Load reads it back into cmbLang.
        /// </summary>
        private void cmbLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.language = cmbLang.SelectedIndex;
            Properties.Settings.Default.Save();
            setLang(cmbLang.SelectedIndex);
        }

        /// <summary>
        /// Index 1 loads the Slovak texts, 2 the Czech, and any other index English, matching the
        /// order of cmbLang's items. The paper label falls back to its bare title until setPaper
        /// runs again.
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
            this.Text = msgs["main_title"];
            lblFiles.Text = msgs["files"];
            lblPaper.Text = msgs["paper"];
            lblPrinter.Text = msgs["printer"];
            lblZoom.Text = msgs["zoom"];
            lblSelectedDoc.Text = msgs["seldoc"];
            lblDocSize.Text = msgs["docsize"];
            lblLeftTop.Text = msgs["lefttop"];
            copyToolStripMenuItem.Text = msgs["copy"];
            pasteToolStripMenuItem.Text = msgs["paste"];
            bringToFrontToolStripMenuItem.Text = msgs["bringtofront"];
            sendToBackToolStripMenuItem.Text = msgs["sendtoback"];
            toolTip1.SetToolTip(this.btnRotRight, msgs["rotateright"]);
            toolTip1.SetToolTip(this.btnRotLeft, msgs["rotateleft"]);
            toolTip1.SetToolTip(this.btnDel, msgs["delete"]);
            toolTip1.SetToolTip(this.btnPrint, msgs["print"]);
            toolTip1.SetToolTip(this.cmbLang, msgs["sellang"]);
            toolTip1.SetToolTip(this.btnCrop, msgs["cropimg"]);
            toolTip1.SetToolTip(this.btnPgSet, msgs["pageSet"]);
            
            this.Invalidate(true);
        }
        /// <summary>
        /// The crop form gets the shown bitmap and returns the cropped image, the chosen rectangle
        /// and the size of its own picture box; the rectangle is in that box's pixels.
        /// </summary>
        private void btnCrop_Click(object sender, EventArgs e)
        {
            if (selectedPb != null)
            {
                frmCrop frmCrop = new frmCrop();
                frmCrop.imgCrop = selectedPb.Image;
                frmCrop.ShowDialog();
                Image imgCr = frmCrop.imgCrop;
                Rectangle srcRect = frmCrop.rect;
                Size cropImgSize = frmCrop.pbCropSize;
                frmCrop.Dispose();
                DialogResult dr = MessageBox.Show(msgs["changeCroppedImg"], this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Without a crop the form hands back the picture's own image; it is kept as it is.
                if (dr == System.Windows.Forms.DialogResult.Yes && imgCr != selectedPb.Image)
                {   
                    //change image file on disk
                    if (selectedPb.Image.Tag != null)
                    {
                        string imgFPath = selectedPb.Image.Tag.ToString();
                        Bitmap bmp = Image.FromFile(imgFPath) as Bitmap;
                        // The rectangle is scaled from the crop box to the file's pixels: a file
                        // 2480 pixels wide, shown 620 wide, gives koefCx 4, so X 50 becomes 200.
                        double koefCx = (double)bmp.Width / cropImgSize.Width;
                        double koefCy = (double)bmp.Height / cropImgSize.Height;
                        Rectangle rect = new Rectangle((int)(srcRect.X * koefCx), (int)(srcRect.Y * koefCy), (int)(srcRect.Width * koefCx), (int)(srcRect.Height * koefCy));
                        // A rectangle with zero width or height is refused with a message; one
                        // reaching past the bitmap makes Clone throw, and the catch shows that.
                        if (rect.Width > 0 && rect.Height > 0)
                        {
                            try
                            {
                                Bitmap bmp2 = bmp.Clone(rect, bmp.PixelFormat);
                                bmp.Dispose();
                                bmp2.Save(imgFPath, ImageFormat.Png);
                                bmp2.Dispose();
                            }
                            catch (Exception ex) { MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }
                        }
                        else MessageBox.Show(msgs["setRectangleError"], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Also on the refused and failed paths, so the file is not left locked.
                        bmp.Dispose();
                    }
                    // The display bitmap is replaced by the cropped image, which keeps the file
                    // name in Tag, and the picture is sized to that image times the zoom, so a 400
                    // x 300 crop at 50 % shows as 200 x 150.
                    selectedPb.Image.Dispose();
                    var tag1 = selectedPb.Image.Tag;
                    selectedPb.Image = imgCr;
                    selectedPb.Image.Tag = tag1;
                    selectedPb.Width = (int)Math.Round(selectedPb.Image.Width * scaleP, 0);
                    selectedPb.Height = (int)Math.Round(selectedPb.Image.Height * scaleP, 0);
                    setLabels();
                }
            }
        }
        /// <summary>
        /// Shows frmRegistr modally; a right click on the Files label opens the same dialog.
        /// </summary>
        private void callRgstr()
        {
            frmRegistr frmReg2 = new frmRegistr(2);
            frmReg2.ShowDialog();
        }

        private void lblFiles_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                frmRegistr frmReg2 = new frmRegistr(2);
                frmReg2.ShowDialog();
            }
        }

        /// <summary>
        /// Turns a file into a picture: it is redrawn into a display-resolution bitmap for the
        /// panel, and a full-resolution PNG is kept beside it under the temp name held in Tag. A
        /// PDF page is sized by display DPI / page DPI, so 96 / 150 * 1240 + 4 gives 797 pixels
        /// wide; an image is sized from the mm format chosen in frmImgOpt.
        /// </summary>
        private void getDisplayImg(string fName, bool isPdf)
        {
            float koefPanel = Convert.ToSingle(cmbZoom.SelectedItem) / 100;

            Bitmap img = new Bitmap(fName);
            int width, height;
            if (isPdf)
            {
                width = (int)(dpiXdisp / dpiXimg * img.Width + 4);//+4, for better display quality
                height = (int)(dpiYdisp / dpiYimg * img.Height + 4);
            }
            else 
            {
                frmImgOpt frmImgOpt = new frmImgOpt();
                frmImgOpt.ShowDialog();
                // An empty colour from frmImgOpt means no transparency; any other colour is made
                // transparent before the image is redrawn and saved.
                if (frmImgOpt.colTransp != Color.Empty)
                {
                    try { img.MakeTransparent(frmImgOpt.colTransp); }
                    catch { MessageBox.Show(msgs["errTransp"], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }
                }
                Size pageFormat = frmImgOpt.pageFormat;
                // mm2inch converts mm to inches. Example: 100 mm at 96 DPI gives 377 px.
                width = (int)(dpiXdisp * pageFormat.Width * clsConst.mm2inch);
                height = (int)(dpiYdisp * pageFormat.Height * clsConst.mm2inch);
            }
            Bitmap bmp = new Bitmap(width, height);
            bmp.SetResolution(dpiXdisp, dpiYdisp);
            Graphics gfx = Graphics.FromImage(bmp);
            gfx.InterpolationMode = InterpolationMode.HighQualityBilinear;
            try
            {
                gfx.DrawImage(img, 0, 0, width, height);
                //pbCreate
                    int newWidth = (int)Math.Round(bmp.Width * koefPanel, 0);
                    int newHeight = (int)Math.Round(bmp.Height * koefPanel);
                    PictureBox pb1 = createPictBox("pctBox" + pbIndex, new Size(newWidth, newHeight), newLocation);
                    pb1.Image = bmp;
                    string fileName = getTmpFileName(fName, pb1.Name);
                    // A PDF page file is moved to the temp name, so it is used up, while an image
                    // file is saved as a PNG copy and the original is kept.
                    if (isPdf){ img.Dispose(); File.Move(fName, fileName); }
                    else {img.Save(fileName, ImageFormat.Png); img.Dispose(); }
                    pb1.Image.Tag = fileName;
            }
            catch { MessageBox.Show(msgs["outOFMemory"], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            gfx.Dispose(); img.Dispose();
        }
        /// <summary>
        /// Renders the layout at printer resolution into one bitmap and offers to save it as PNG;
        /// drawing follows the same bottom-to-top order and per-picture error handling as printing.
        /// </summary>
        private void savePanelImages()
        {
            string initPath = "";
            // A resolution that is not positive on one axis takes the other axis's value.
            int dpiX = (pageSet.PrinterResolution.X > 0 ? pageSet.PrinterResolution.X : pageSet.PrinterResolution.Y);
            int dpiY = (pageSet.PrinterResolution.Y > 0 ? pageSet.PrinterResolution.Y : pageSet.PrinterResolution.X);
            // Hundredths of an inch times DPI / 100: 827 at 200 DPI gives 1654 pixels.
            int width1 = pgSetPaperW * dpiX / 100;
            int height1 = pgSetPaperH * dpiY / 100;
            Bitmap bmp;
            // A 24-bit RGB bitmap without alpha keeps memory down at printer resolution; libgdiplus
            // cannot draw on a 16-bit one.
            if (pageSet.Landscape) bmp = new Bitmap(height1, width1, PixelFormat.Format24bppRgb);
                else bmp = new Bitmap(width1, height1, PixelFormat.Format24bppRgb);
            bmp.SetResolution(dpiX, dpiY);

            decimal koef, koef2;
            if (pageSet.Landscape)
            {
                // Bitmap pixels per panel pixel, with the paper sides swapped in landscape as the
                // panel is; in portrait at 200 DPI and 100 %, 1654 / 794 = 2.08312.
                koef = Math.Round((decimal)height1 / (decimal)pnlPaper.Width, 5);
                koef2 = Math.Round((decimal)width1 / (decimal)pnlPaper.Height, 5);
            }
            else
            {
                koef = Math.Round((decimal)width1 / (decimal)pnlPaper.Width, 5);
                koef2 = Math.Round((decimal)height1 / (decimal)pnlPaper.Height, 5);
            }
            Graphics g = Graphics.FromImage(bmp);
            // A new bitmap is black; the sheet starts white like the paper.
            g.Clear(Color.White);
            g.PageUnit = GraphicsUnit.Display;
            for (int idx = pnlPaper.Controls.Count - 1; idx >= 0; idx--)
            {
                try
                {
                    if (pnlPaper.Controls[idx].GetType().Name == "PictureBox")
                    {
                        PictureBox pb1 = pnlPaper.Controls[idx] as PictureBox;
                        Rectangle rectFoDraw = new Rectangle();
                        rectFoDraw.X = (int)Math.Round(pb1.Left * koef, 0);
                        rectFoDraw.Y = (int)Math.Round(pb1.Top * koef2, 0);
                        rectFoDraw.Width = (int)Math.Round(pb1.Width * koef, 0);
                        rectFoDraw.Height = (int)Math.Round(pb1.Height * koef2, 0);
                        if (pb1.Image.Tag != null)
                        {
                            string imgFile = pb1.Image.Tag.ToString();
                            if (File.Exists(imgFile))
                            {
                                Image img1 = Image.FromFile(imgFile);
                                g.DrawImage(img1, rectFoDraw);
                                img1.Dispose();
                                
                                // The save dialog opens in the folder of the last picture file
                                // drawn, or with no starting folder if none was drawn.
                                initPath = Path.GetDirectoryName(imgFile);
                                
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            
            //watermark
            if (!dfnd.compRC().Equals(""))
            {
                clsRoutines clr = new clsRoutines();
                clr.makeWm(new Size(pgSetPaperW, pgSetPaperH), g);
            }
            //watermark
            
            SaveFileDialog sfd = new SaveFileDialog();
            // The filter offers .png only, the tmpExt value; the bitmap is saved only on OK, but
            // it is disposed either way.
            sfd.Filter = "(PNG)|*" + tmpExt;
            sfd.InitialDirectory = initPath;
            if (sfd.ShowDialog() == DialogResult.OK) bmp.Save(sfd.FileName, ImageFormat.Png); 
            g.Dispose(); bmp.Dispose(); sfd.Dispose();

            }

        /// <summary>
        /// Builds a temp path in the source file's folder: for scans/a.jpg and pctBox3 it gives
        /// scans/~tmp~pctBox3.png.
        /// </summary>
        private string getTmpFileName(string name, string pbxName)
        {
            return Path.Combine(Path.GetDirectoryName(name), tmpPrefix + pbxName + tmpExt);
        }

        private void drawGrid(Graphics g, Size sizeBackgr, Point pntBack)
        {
            const int grX = 148, grY = 105;
            float xLinePos = grX * clsConst.mm2inch * dpiXdisp; //148 mm
            float yLinePos = grY * clsConst.mm2inch * dpiYdisp;//105 mm 
            Pen p1 = new Pen(System.Drawing.Color.Black);
            for (int i = 0, lineCnt = 0; lineCnt < sizeBackgr.Width / xLinePos; lineCnt++)
            {//vertical
                g.DrawLine(p1, lineCnt * xLinePos, 0, lineCnt * xLinePos, sizeBackgr.Height);
            }
        }

        /// <summary>
        /// Takes new display DPI values, recomputes hundredths of an inch per pixel and lets
        /// setPaper rebuild the panel size from them.
        /// </summary>
        private void reduceDpi(float dpiX, float dpiY)
        {
            dpiXdisp = dpiX; dpiYdisp = dpiY;
            koef100InchPixX = 100 / dpiXdisp; koef100InchPixY = 100 / dpiYdisp;
            setPaper();
        }

        /// <summary>
        /// dpiXdisp and dpiYdisp are the screen DPI from frmLayout_Load; dpiXimg and dpiYimg are
        /// the resolution of the last PDF page images, from the conversion dialog.
        /// </summary>
        private float dpiXdisp, dpiYdisp, dpiXimg, dpiYimg;
        /// <summary>
        /// Every new picture from getDisplayImg starts here, at the paper's top-left corner.
        /// </summary>
        private Point newLocation = new Point(0,0);
        private Point pointMove;
        private bool canMove;//for Move
        /// <summary>
        /// Zoom as a factor, 1.0 for 100 %; setPaper and btnCrop_Click size with it.
        /// </summary>
        private float scaleP = 1.0f;//zoom
        private float koef100InchPixX = 1.0416666f, koef100InchPixY = 1.0416666f; //for 96 DPI
        /// <summary>
        /// Paper in display pixels at 100 % zoom, in portrait order; setLabels maps panel pixels
        /// back through it.
        /// </summary>
        private int paperPixX = 0, paperPixY = 0;
        /// <summary>
        /// Numbers the picture names, and through them the temp file names; it is raised for each
        /// created or pasted picture.
        /// </summary>
        private int pbIndex = 1;
        /// <summary>
        /// Gap in pixels to the form's right edge, used for the top row and the form widths.
        /// </summary>
        private int rightMarg = 40;
        private int screenWrkArX = 1024, screenWrkArY = 768;
        private string Adresar = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyComputer);
        /// <summary>
        /// Printable paper size in hundredths of an inch, in portrait order; the base unit for
        /// print, export and setPaper.
        /// </summary>
        private int pgSetPaperW = 0, pgSetPaperH = 0;
        private string dontDeleFile = "~~~";
        /// <summary>
        /// Temp files are named ~tmp~, then the picture name, then .png; copyPbTag holds the copied
        /// picture's file until the next paste.
        /// </summary>
        private string tmpPrefix = "~tmp~", tmpExt = ".png", copyPbTag;
        /// <summary>
        /// selectedPb is the picture being edited, or null when none is; resizePb is the single
        /// corner handle.
        /// </summary>
        private PictureBox selectedPb = null, resizePb;
        private string pbResizeName = "pbResize";
        private int pbResizeSize = 16;
        /// <summary>
        /// True between a left press and release on the handle; while it is set, timer1_Tick
        /// resizes instead of moving.
        /// </summary>
        private bool resizeMode = false;
        private int vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;//for AutoScroll Pic
        private int horScrollBarHeight = SystemInformation.HorizontalScrollBarHeight;//for AutoScroll Pic
        /// <summary>
        /// Zoom percent before the current change, used as the divisor of the zoom ratio.
        /// </summary>
        private float actualZoom = 100f;
        /// <summary>
        /// Static, so one value serves every frmLayout; the constructors set it.
        /// </summary>
        public static byte sMode = (byte)0;

        private ToolTip toolTip1;
        private Button btnDel;
        private Button btnPrint;
        private PrintDocument printDocument1;
        private Button btnPgSet;
        private Button btnPdfExp;
        private Button btnImgExp;
        private Button btnCrop;
        private Panel pnlContainer;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem bringToFrontToolStripMenuItem;
        private ToolStripMenuItem sendToBackToolStripMenuItem;
        private Label lblSelectedDoc;
        private TextBox tbLocation;
        private TextBox tbSize;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblDocSize;
        private Label lblLeftTop;
        private ComboBox cmbLang;
        private PageSetupDialog pageSetupDialog1;
    }
}
