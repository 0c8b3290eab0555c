/*
 * Dialog where the user picks the page size for an image and whether white counts as transparent.
 * Load fills the combo box with the A-series names from getPageFormatsA plus a final user-size
 * entry and shows the saved user size. Picking an entry sets pageFormat, the check box sets
 * colTransp, and the user size is saved to settings as it is typed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FreeLayout
{
    public partial class frmImgOpt : Form
    {
        private Dictionary<string, string> msgs;
        private Dictionary<string, Size> pageFormats;
        /// <summary>
        /// Page size in millimetres, taken from the format table or the saved user size.
        /// </summary>
        private Size pgFormat;
        private clsRoutines fnc = new clsRoutines();
        private clsMsg_lang lang = new clsMsg_lang();
        private Color colTrans = Color.Empty;

        public frmImgOpt()
        {
            InitializeComponent();
        }

        //setter, getter
        public Size pageFormat { get { return pgFormat; } set { pgFormat = value; } }

        public Color colTransp { get { return colTrans; } }

        private void frmImgOpt_Load(object sender, EventArgs e)
        {
            setLang(Properties.Settings.Default.language);
            lblFormats.Text = msgs["imgPage"];
            chbWhite2Transp.Text = msgs["makeTransp"];
            pageFormats = fnc.getPageFormatsA();
            // The DataSource replaces the designer's A0 to A6 items, and the user entry it adds is
            // always last, which the index checks below rely on.
            cmbFormats.DataSource = getCmbDataS();
            Size userSize = Properties.Settings.Default.userFormat;
            tbXuser.Text = userSize.Width.ToString();
            tbYuser.Text = userSize.Height.ToString();
            // The size boxes stay disabled until the user entry is picked.
            tbXuser.Enabled = false;
            tbYuser.Enabled = false;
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
            this.Text = msgs["imgSet"];
            this.Invalidate(true);
        }

        /// <summary>
        /// formaty papiera a uzivatelsky format pre combobox
        /// </summary>
        private string[] getCmbDataS()
        {
            // One slot beyond the table for the user entry: seven formats give eight items, with
            // the user entry at index 7.
            string[] items = new string[pageFormats.Count + 1];
            int idx = 0;
            foreach (KeyValuePair<string, Size> format in pageFormats)
            {
                items[idx] = format.Key;
                idx++;
            }
            items[idx] = msgs["userPage"];
            return items;
        }

        private void cmbFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The last index is the user entry, sized from settings; any other index is an
            // A-series name, looked up in the table by its shown text.
            if (cmbFormats.SelectedIndex == cmbFormats.Items.Count - 1)
            {
                pgFormat = Properties.Settings.Default.userFormat;
                tbXuser.Enabled = true;
                tbYuser.Enabled = true;
            }
            else
            {
                pgFormat = pageFormats[cmbFormats.Text];
                tbXuser.Enabled = false;
                tbYuser.Enabled = false;
            }
        }

        private void chbWhite2Transp_CheckedChanged(object sender, EventArgs e)
        {
            colTrans = chbWhite2Transp.Checked ? Color.White : Color.Empty;
        }

        private void tbUser_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // int.Parse throws on empty or non-numeric text, and the empty catch then keeps
                // the saved size and pgFormat. Each valid edit is saved at once; it becomes the page
                // size only while the user entry is picked, not when Load fills the boxes.
                Properties.Settings.Default.userFormat = new Size(int.Parse(tbXuser.Text), int.Parse(tbYuser.Text));
                Properties.Settings.Default.Save();
                if (cmbFormats.SelectedIndex == cmbFormats.Items.Count - 1) pgFormat = Properties.Settings.Default.userFormat;
            }
            catch
            {
            }
        }
    }
}
