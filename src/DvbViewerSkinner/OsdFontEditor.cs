using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Edits an OsdFont in the OsdFontSelectionDialog.
    /// </summary>
    public class OsdFontEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = null;
            if (provider != null)
            {
                edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            }

            // Without the editor service, or when the dialog is not confirmed with OK, the
            // incoming value is returned unchanged.
            if (edSvc != null)
            {
                using (OsdFontSelectionDialog d = new OsdFontSelectionDialog((OsdFont)value, edSvc))
                {
                    if (edSvc.ShowDialog(d) == DialogResult.OK)
                    {
                        value = d.OsdFont;
                    }
                }
            }

            return value;
        }
    }
}
