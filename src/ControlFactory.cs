using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace FreeLayout
{
    /// <summary>
    /// Copies a control to the clipboard as a CBFormCtrl snapshot and builds a new control from it.
    /// </summary>
    public class ControlFactory
    {
        /// <summary>
        /// Puts a CBFormCtrl of the control on the clipboard under CBFormCtrl.Format.
        /// </summary>
        public static void CopyCtrl2ClipBoard(Control ctrl)
        {
            CBFormCtrl cbCtrl = new CBFormCtrl(ctrl);
            // A value whose type is marked serializable but fails to serialize (Mono's Cursor) is
            // left out, so the whole snapshot can go to the clipboard.
            foreach (string name in new ArrayList(cbCtrl.PropertyList.Keys))
            {
                try { new BinaryFormatter().Serialize(Stream.Null, cbCtrl.PropertyList[name]); }
                catch (Exception) { cbCtrl.PropertyList.Remove(name); }
            }
            Clipboard.SetData(CBFormCtrl.Format.Name, cbCtrl);
        }

        /// <summary>
        /// Creates a control of the stored type (from the Windows Forms assembly) and sets each
        /// stored property that can be set and differs from the new control's value; null when the
        /// clipboard holds no CBFormCtrl.
        /// </summary>
        public static Control GetCtrlFromClipBoard()
        {
            CBFormCtrl cbCtrl = Clipboard.GetData(CBFormCtrl.Format.Name) as CBFormCtrl;
            if (cbCtrl == null) return null;
            Control ctrl = (Control)typeof(Control).Assembly.CreateInstance(cbCtrl.PartialName + "." + cbCtrl.CtrlName);
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(ctrl);
            foreach (DictionaryEntry entry in cbCtrl.PropertyList)
            {
                PropertyDescriptor p = props.Find((string)entry.Key, false);
                try
                {
                    if (p != null && !p.IsReadOnly && !Equals(p.GetValue(ctrl), entry.Value)) p.SetValue(ctrl, entry.Value);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }
            return ctrl;
        }
    }
}
