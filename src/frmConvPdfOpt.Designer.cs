namespace FreeLayout
{
    partial class frmConvPdfOpt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConvPdfOpt));
            this.lblPdfName = new System.Windows.Forms.Label();
            this.chbFitPg = new System.Windows.Forms.CheckBox();
            this.tbFirstPg = new System.Windows.Forms.TextBox();
            this.lblPage = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.tbLastPg = new System.Windows.Forms.TextBox();
            this.btnReadPdf = new System.Windows.Forms.Button();
            this.cmbResolX = new System.Windows.Forms.ComboBox();
            this.lblResolution = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPdfName
            // 
            this.lblPdfName.AutoSize = true;
            this.lblPdfName.Location = new System.Drawing.Point(9, 9);
            this.lblPdfName.Name = "lblPdfName";
            this.lblPdfName.Size = new System.Drawing.Size(35, 13);
            this.lblPdfName.TabIndex = 0;
            this.lblPdfName.Text = "Subor";
            // 
            // chbFitPg
            // 
            this.chbFitPg.AutoSize = true;
            this.chbFitPg.Enabled = false;
            this.chbFitPg.Location = new System.Drawing.Point(12, 45);
            this.chbFitPg.Name = "chbFitPg";
            this.chbFitPg.Size = new System.Drawing.Size(110, 17);
            this.chbFitPg.TabIndex = 1;
            this.chbFitPg.Text = "Prispôsobiť strane";
            this.chbFitPg.UseVisualStyleBackColor = true;
            // 
            // tbFirstPg
            // 
            this.tbFirstPg.Location = new System.Drawing.Point(54, 72);
            this.tbFirstPg.Name = "tbFirstPg";
            this.tbFirstPg.Size = new System.Drawing.Size(31, 20);
            this.tbFirstPg.TabIndex = 2;
            this.tbFirstPg.Text = "1";
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new System.Drawing.Point(9, 75);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(38, 13);
            this.lblPage.TabIndex = 3;
            this.lblPage.Text = "Strana";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(90, 75);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(18, 13);
            this.lblTo.TabIndex = 4;
            this.lblTo.Text = "až";
            // 
            // tbLastPg
            // 
            this.tbLastPg.Location = new System.Drawing.Point(114, 72);
            this.tbLastPg.Name = "tbLastPg";
            this.tbLastPg.Size = new System.Drawing.Size(31, 20);
            this.tbLastPg.TabIndex = 5;
            this.tbLastPg.Text = "9999";
            // 
            // btnReadPdf
            // 
            this.btnReadPdf.Image = global::FreeLayout.Properties.Resources.DownArrowShort_Orange_16x16;
            this.btnReadPdf.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReadPdf.Location = new System.Drawing.Point(93, 98);
            this.btnReadPdf.Name = "btnReadPdf";
            this.btnReadPdf.Size = new System.Drawing.Size(75, 25);
            this.btnReadPdf.TabIndex = 6;
            this.btnReadPdf.Text = "Načítaj";
            this.btnReadPdf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReadPdf.UseVisualStyleBackColor = true;
            this.btnReadPdf.Click += new System.EventHandler(this.btnReadPdf_Click);
            // 
            // cmbResolX
            // 
            this.cmbResolX.FormattingEnabled = true;
            this.cmbResolX.Items.AddRange(new object[] {
            "96",
            "150",
            "300"});
            this.cmbResolX.Location = new System.Drawing.Point(182, 71);
            this.cmbResolX.Name = "cmbResolX";
            this.cmbResolX.Size = new System.Drawing.Size(67, 21);
            this.cmbResolX.TabIndex = 7;
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new System.Drawing.Point(186, 55);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(60, 13);
            this.lblResolution.TabIndex = 8;
            this.lblResolution.Text = "Rozlíšenie ";
            // 
            // frmConvPdfOpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(258, 131);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.cmbResolX);
            this.Controls.Add(this.btnReadPdf);
            this.Controls.Add(this.tbLastPg);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.tbFirstPg);
            this.Controls.Add(this.chbFitPg);
            this.Controls.Add(this.lblPdfName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConvPdfOpt";
            this.Text = "Konverzia PDF dokumentu";
            this.Load += new System.EventHandler(this.frmConvPdfOpt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPdfName;
        private System.Windows.Forms.CheckBox chbFitPg;
        private System.Windows.Forms.TextBox tbFirstPg;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.TextBox tbLastPg;
        private System.Windows.Forms.Button btnReadPdf;
        private System.Windows.Forms.ComboBox cmbResolX;
        private System.Windows.Forms.Label lblResolution;
    }
}
