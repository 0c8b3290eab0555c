using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace FreeLayout
{
    /// <summary>
    /// PictureBox created with WS_EX_TRANSPARENT that draws no background, so what lies beneath
    /// shows through areas the image does not paint.
    /// </summary>
    public class PictBoxTransp2 : PictureBox
    {
        [System.ComponentModel.Browsable(false)]
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;  // Turn on WS_EX_TRANSPARENT
                return cp;
            }
        }
        public PictBoxTransp2()
        {
            InitializeComponent();
        }

        public PictBoxTransp2(System.ComponentModel.IContainer container)
        {
           
            //
            // Required for Windows.Forms Class Composition Designer support
            //
             container.Add(this);
              InitializeComponent();
        }

        /// <summary>
        /// Left empty on purpose: the base call would fill the control with BackColor and hide what
        /// is behind it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        #endregion

    }
}
