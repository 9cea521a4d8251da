using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Selects a font family from a drop-down list.
    /// </summary>
    public class OsdFontFamilyEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = null;
            if (provider != null)
            {
                edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            }

            // Without a provider or an editor service, the value comes back unchanged.
            if (edSvc != null)
            {
                using (OsdFontFamilySelectionControl c = new OsdFontFamilySelectionControl(value as string, edSvc))
                {
                    edSvc.DropDownControl(c);
                    // DropDownControl returns only once the drop-down has closed, so the choice is
                    // final here.
                    value = c.FontFamilyName;
                }
            }

            return value;
        }
    }
}
