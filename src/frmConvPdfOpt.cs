/*
 * Dialog that turns a page range of one PDF into image files through PDFConvert. The constructor
 * keeps the source PDF and target name, and Load applies the saved language and preselects a
 * resolution. The read button copies the range, resolution and fit option into the converter, runs
 * it and closes, with DialogResult OK only on success; imgResolut reads the chosen resolution back
 * from the combo box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PdfToImage;

namespace FreeLayout
{
    public partial class frmConvPdfOpt : Form
    {
        private Dictionary<string, string> msgs;
        private clsMsg_lang lang = new clsMsg_lang();
        private string pdfName1 = "";
        private string targetFname1 = "";
        private PDFConvert pdf2img = new PDFConvert();

        public frmConvPdfOpt(string pdfName, string targetFname)
        {
            InitializeComponent();
            pdfName1 = pdfName;
            targetFname1 = targetFname;
        }

        //getter
        public int imgResolut { get { return int.Parse(cmbResolX.Text); } }

        private void frmConvPdfOpt_Load(object sender, EventArgs e)
        {
            setLang(Properties.Settings.Default.language);
            lblPdfName.Text = pdfName1;
            // Index 2 is "300" in the designer list of 96, 150 and 300.
            cmbResolX.SelectedIndex = 2;
            this.Text = msgs["pdf_title"];
            lblPage.Text = msgs["page"];
            lblResolution.Text = msgs["resolution"];
            lblTo.Text = msgs["rangepage"];
            btnReadPdf.Text = msgs["read_pdf"];
        }

        /// <summary>
        /// nastavi jazyk okna
        /// </summary>
        private void setLang(int langIndex)
        {
            // 1 loads addMessages_SK, 2 loads addMessages_CZ, and any other value, including 0,
            // loads addMessages_EN; Load calls this first because every label it sets reads msgs.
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
            this.Text = msgs["pdf_title"];
            this.Invalidate(true);
        }

        /// <summary>
        /// prevedie strany PDF dokumentu na obrazky
        /// </summary>
        private void btnReadPdf_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            int pageNum = 1;
            // Text that is not a whole number falls back to page 1 for the start and 9999 for the
            // end.
            if (int.TryParse(tbFirstPg.Text, out pageNum)) pdf2img.FirstPageToConvert = pageNum;
            else pdf2img.FirstPageToConvert = 1;
            if (int.TryParse(tbLastPg.Text, out pageNum)) pdf2img.LastPageToConvert = pageNum;
            else pdf2img.LastPageToConvert = 9999;
            pdf2img.OutputToMultipleFile = true;
            pdf2img.OutputFormat = "png16m";
            // Y copies X, so both axes use the one resolution chosen in the list.
            pdf2img.ResolutionX = int.Parse(cmbResolX.Text);
            pdf2img.ResolutionY = pdf2img.ResolutionX;
            pdf2img.FitPage = chbFitPg.Checked;
            // The form closes whether or not conversion succeeded; a failure only shows a message
            // first. OK tells the caller that the page files are there to read.
            bool converted = pdf2img.Convert(pdfName1, targetFname1);
            if (!converted)
                MessageBox.Show(msgs["pdfproblem"], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else DialogResult = DialogResult.OK;
            Close();
            Cursor.Current = Cursors.Default;
        }
    }
}
