using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices;//DLL!
using PdfToImage; //--конвертор
using FreeLayout.Properties;

namespace FreeLayout
{
    /// <summary>
    /// Serializable snapshot of a control: its type name, namespace and the values of its
    /// serializable properties, with a clipboard format named after this class.
    /// </summary>
    [Serializable]
    public class CBFormCtrl
    {
        private static DataFormats.Format format;
        /// <summary> Initializes the static members of the CBFormCtrl class. </summary>
        static CBFormCtrl()
        {
            // GetFormat with the same name always returns the same format, so every instance
            // shares one clipboard id.
            format = DataFormats.GetFormat(typeof(CBFormCtrl).FullName);
        }

        public static DataFormats.Format Format
        {
            get { return format; }
        }

        /// <summary> The nome of this CBFormCtrl. </summary>
        private string ctrlName;

        /// <summary> The partial nome of this CBFormCtrl. </summary>
        private string partialName;

        /// <summary> The hashtable of the CBFormCtrl. </summary>
        private Hashtable propertyList = new Hashtable();

        /// <summary> Initializes a new instance of the CBFormCtrl class. </summary>
        public CBFormCtrl()
        {
        }
        /// <summary> Initializes a new instance of the CBFormCtrl class. </summary>
        /// <param name="ctrl">The Control to copy.</param>
        public CBFormCtrl(Control ctrl)
        {
            CtrlName = ctrl.GetType().Name;
            PartialName = ctrl.GetType().Namespace;
            System.ComponentModel.PropertyDescriptorCollection prop = System.ComponentModel.TypeDescriptor.GetProperties(ctrl);
            foreach (System.ComponentModel.PropertyDescriptor p in prop)
            {
                try
                {
                    // Only serializable property types are stored, so the whole Hashtable can be
                    // serialized; a getter that throws is logged and skipped.
                    if (p.PropertyType.IsSerializable) propertyList.Add(p.Name, p.GetValue(ctrl));
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }
        }

        /// <summary> Gets the name of this CBFormCtrl. </summary>
        /// <value> The name of the CBFormCtrl. </value>
        public string CtrlName
        {
            get { return ctrlName; }
            set { ctrlName = value; }
        }

        /// <summary> Gets the partial name of this CBFormCtrl. </summary>
        /// <value> The partial name of the CBFormCtrl. </value>
        public string PartialName
        {
            get { return partialName; }
            set { partialName = value; }
        }

        /// <summary> Gets the property(Control) list of this CBFormCtrl. </summary>
        /// <value> A Hashtable containing the properties(Control) of the CBFormCtrl. </value>
        public Hashtable PropertyList
        {
            get { return propertyList; }
        }
    }
}
