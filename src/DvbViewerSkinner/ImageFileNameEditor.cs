using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Selects an image file in the Images folder of the loaded skin. The value is the file name
    /// relative to that folder.
    /// </summary>
    public class ImageFileNameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (MainForm.StaticSkinData == null)
                return value;

            string imagesPath = Path.Combine(MainForm.StaticSkinData.Path, "Images");
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Title = "Bild auswählen";
                d.Filter = "Bilder|*.png;*.jpg;*.jpeg;*.bmp;*.gif|Alle Dateien|*.*";
                d.InitialDirectory = imagesPath;
                d.FileName = value as string;
                if (d.ShowDialog() == DialogResult.OK)
                {
                    string fileName = Path.GetFullPath(d.FileName);
                    string folder = Path.GetFullPath(imagesPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    // A file outside the Images folder keeps only its name.
                    value = fileName.StartsWith(folder, StringComparison.OrdinalIgnoreCase)
                        ? fileName.Substring(folder.Length)
                        : Path.GetFileName(fileName);
                }
            }
            return value;
        }
    }
}
