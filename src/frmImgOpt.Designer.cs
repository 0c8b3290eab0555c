namespace FreeLayout
{
    partial class frmImgOpt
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImgOpt));
            this.cmbFormats = new System.Windows.Forms.ComboBox();
            this.lblFormats = new System.Windows.Forms.Label();
            this.chbWhite2Transp = new System.Windows.Forms.CheckBox();
            this.tbXuser = new System.Windows.Forms.TextBox();
            this.tbYuser = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbFormats
            // 
            this.cmbFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormats.FormattingEnabled = true;
            this.cmbFormats.Items.AddRange(new object[] {
            "A0",
            "A1",
            "A2",
            "A3",
            "A4",
            "A5",
            "A6"});
            this.cmbFormats.Location = new System.Drawing.Point(43, 27);
            this.cmbFormats.Name = "cmbFormats";
            this.cmbFormats.Size = new System.Drawing.Size(87, 21);
            this.cmbFormats.TabIndex = 0;
            this.cmbFormats.SelectedIndexChanged += new System.EventHandler(this.cmbFormats_SelectedIndexChanged);
            // 
            // lblFormats
            // 
            this.lblFormats.AutoSize = true;
            this.lblFormats.Location = new System.Drawing.Point(16, 9);
            this.lblFormats.Name = "lblFormats";
            this.lblFormats.Size = new System.Drawing.Size(141, 13);
            this.lblFormats.TabIndex = 1;
            this.lblFormats.Text = "Veľkosť stránky pre obrázok";
            // 
            // chbWhite2Transp
            // 
            this.chbWhite2Transp.AutoSize = true;
            this.chbWhite2Transp.Location = new System.Drawing.Point(9, 85);
            this.chbWhite2Transp.Name = "chbWhite2Transp";
            this.chbWhite2Transp.Size = new System.Drawing.Size(151, 17);
            this.chbWhite2Transp.TabIndex = 3;
            this.chbWhite2Transp.Text = "Biela farba ako priehľadná";
            this.chbWhite2Transp.UseVisualStyleBackColor = true;
            this.chbWhite2Transp.CheckedChanged += new System.EventHandler(this.chbWhite2Transp_CheckedChanged);
            // 
            // tbXuser
            // 
            this.tbXuser.Enabled = false;
            this.tbXuser.Location = new System.Drawing.Point(27, 57);
            this.tbXuser.Name = "tbXuser";
            this.tbXuser.Size = new System.Drawing.Size(46, 20);
            this.tbXuser.TabIndex = 4;
            this.tbXuser.TextChanged += new System.EventHandler(this.tbUser_TextChanged);
            // 
            // tbYuser
            // 
            this.tbYuser.Enabled = false;
            this.tbYuser.Location = new System.Drawing.Point(92, 57);
            this.tbYuser.Name = "tbYuser";
            this.tbYuser.Size = new System.Drawing.Size(46, 20);
            this.tbYuser.TabIndex = 5;
            this.tbYuser.TextChanged += new System.EventHandler(this.tbUser_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(141, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "mm";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(77, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "X";
            // 
            // frmImgOpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(177, 119);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbYuser);
            this.Controls.Add(this.tbXuser);
            this.Controls.Add(this.chbWhite2Transp);
            this.Controls.Add(this.lblFormats);
            this.Controls.Add(this.cmbFormats);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImgOpt";
            this.Text = "Image Settings";
            this.Load += new System.EventHandler(this.frmImgOpt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbFormats;
        private System.Windows.Forms.Label lblFormats;
        private System.Windows.Forms.CheckBox chbWhite2Transp;
        private System.Windows.Forms.TextBox tbXuser;
        private System.Windows.Forms.TextBox tbYuser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
