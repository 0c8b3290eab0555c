/*
 * Shows a registration dialog whose mode comes from the constructor byte. On load, setLang picks
 * msgs by the language setting and relabels the controls, and mode 2 fills the code box from
 * dfnd.getSerModLess() and the answer box from the saved RegC setting. In mode 2 the button saves
 * the trimmed answer, then calls dfnd.compRC(), whose result sets lblDmOk. Mode 1 and any other
 * value do nothing in either handler.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Management;

namespace FreeLayout {
    public class frmRegistr : Form {
        private System.ComponentModel.IContainer components = null;
        clsDefend dfnd = new clsDefend();
        private Button btnReg;
        private TextBox tbQuest;
        private Label lblQuest;
        private Label lblAnsw;
        private TextBox tbAnsw;
        private Label lblDmOk;
        clsMsg_lang lang = new clsMsg_lang();
        private byte lwhat; // 1 - Registrácia, 2 - Upgrade
        /// <summary>
        /// Set by setLang during Load; btnReg_Click reads it only for the empty-answer message, so
        /// it is null until the form has loaded.
        /// </summary>
        private Dictionary<string, string> msgs;

        public frmRegistr(byte what) {
            InitializeComponent();
            lwhat = what;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegistr));
            this.btnReg = new System.Windows.Forms.Button();
            this.tbQuest = new System.Windows.Forms.TextBox();
            this.lblQuest = new System.Windows.Forms.Label();
            this.lblAnsw = new System.Windows.Forms.Label();
            this.tbAnsw = new System.Windows.Forms.TextBox();
            this.lblDmOk = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnReg
            // 
            this.btnReg.Location = new System.Drawing.Point(162, 114);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(75, 23);
            this.btnReg.TabIndex = 0;
            this.btnReg.Text = "Vykonaj";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // tbQuest
            // 
            this.tbQuest.Location = new System.Drawing.Point(15, 25);
            this.tbQuest.Name = "tbQuest";
            this.tbQuest.Size = new System.Drawing.Size(380, 20);
            this.tbQuest.TabIndex = 1;
            // 
            // lblQuest
            // 
            this.lblQuest.AutoSize = true;
            this.lblQuest.Location = new System.Drawing.Point(12, 9);
            this.lblQuest.Name = "lblQuest";
            this.lblQuest.Size = new System.Drawing.Size(81, 13);
            this.lblQuest.TabIndex = 2;
            this.lblQuest.Text = "Kód z programu";
            // 
            // lblAnsw
            // 
            this.lblAnsw.AutoSize = true;
            this.lblAnsw.Location = new System.Drawing.Point(11, 56);
            this.lblAnsw.Name = "lblAnsw";
            this.lblAnsw.Size = new System.Drawing.Size(84, 13);
            this.lblAnsw.TabIndex = 4;
            this.lblAnsw.Text = "Registračný kód";
            // 
            // tbAnsw
            // 
            this.tbAnsw.Location = new System.Drawing.Point(14, 72);
            this.tbAnsw.Name = "tbAnsw";
            this.tbAnsw.Size = new System.Drawing.Size(380, 20);
            this.tbAnsw.TabIndex = 3;
            // 
            // lblDmOk
            // 
            this.lblDmOk.AutoSize = true;
            this.lblDmOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDmOk.Location = new System.Drawing.Point(15, 114);
            this.lblDmOk.Name = "lblDmOk";
            this.lblDmOk.Size = new System.Drawing.Size(48, 15);
            this.lblDmOk.TabIndex = 5;
            this.lblDmOk.Text = "DEMO";
            // 
            // frmRegistr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 149);
            this.Controls.Add(this.lblDmOk);
            this.Controls.Add(this.lblAnsw);
            this.Controls.Add(this.tbAnsw);
            this.Controls.Add(this.lblQuest);
            this.Controls.Add(this.tbQuest);
            this.Controls.Add(this.btnReg);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRegistr";
            this.Text = "Registrácia, Upgrade";
            this.Load += new System.EventHandler(this.frmRegistr_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // frmRegistr
        private void frmRegistr_Load(object sender, EventArgs e) {
            setLang(Properties.Settings.Default.language);
            switch (lwhat) {
                case 1:
                    // nothing
                    break;
                case 2:
                    tbQuest.Text = dfnd.getSerModLess();
                    tbAnsw.Text = Properties.Settings.Default.RegC;
                    break;
            }
        }

        /// <summary>
        /// Values 1 and 2 pick the first two lists; every other value, 0 included, falls back to
        /// the English messages. Each key read below must exist in the chosen dictionary, or the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        private void setLang(int langIndex) {
            switch (langIndex) {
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
            this.Text = msgs["titlergstr"];
            lblAnsw.Text = msgs["lblansw"];
            lblQuest.Text = msgs["lblquest"];
            btnReg.Text = msgs["btnreg"];
            this.Invalidate(true);
        }

        private void btnReg_Click(object sender, EventArgs e) {
            string stMsg = "";
            switch (lwhat) {
                case 1:
                    // nothing
                    break;
                case 2:
                    if (!string.IsNullOrEmpty(tbAnsw.Text)) {
                        Properties.Settings.Default.RegC = tbAnsw.Text.Trim();
                        Properties.Settings.Default.Save();
                        // RegC is saved before this call. An empty result gives OK plus verHi and
                        // verLow, e.g. "OK - V.2.1" for 2 and 1; any other string gives DEMO.
                        stMsg = dfnd.compRC();
                        if (stMsg != "") lblDmOk.Text = "DEMO";
                        else lblDmOk.Text = "OK - V." + clsDefend.verHi + "." + clsDefend.verLow;
                    } else MessageBox.Show(msgs["emptyrgcode"], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }
    }
}
