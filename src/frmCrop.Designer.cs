namespace FreeLayout
{
    partial class frmCrop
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCrop));
            this.pbxCrop = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCrop)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxCrop
            // 
            this.pbxCrop.Location = new System.Drawing.Point(0, 0);
            this.pbxCrop.Name = "pbxCrop";
            this.pbxCrop.Size = new System.Drawing.Size(486, 311);
            this.pbxCrop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxCrop.TabIndex = 0;
            this.pbxCrop.TabStop = false;
            this.pbxCrop.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxCrop_Paint);
            this.pbxCrop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxCrop_MouseDown);
            this.pbxCrop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxCrop_MouseMove);
            this.pbxCrop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbxCrop_MouseUp);
            // 
            // frmCrop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 311);
            this.Controls.Add(this.pbxCrop);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCrop";
            this.Text = "frmCrop";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCrop_FormClosing);
            this.Load += new System.EventHandler(this.frmCrop_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxCrop)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbxCrop;
    }
}
