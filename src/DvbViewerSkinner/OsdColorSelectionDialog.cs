using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Lets the user set the alpha, red, green and blue parts of an OsdColor, with a preview.
    /// </summary>
    public partial class OsdColorSelectionDialog : Form
    {
        private IWindowsFormsEditorService editorService;

        /// <summary>
        /// The colour that the dialog shows.
        /// </summary>
        public OsdColor OsdColor
        {
            get
            {
                return new OsdColor((byte)AlphaNum.Value, (byte)RedNum.Value, (byte)GreenNum.Value, (byte)BlueNum.Value);
            }
            set
            {
                AlphaNum.Value = value.A;
                RedNum.Value = value.R;
                GreenNum.Value = value.G;
                BlueNum.Value = value.B;
            }
        }

        public OsdColorSelectionDialog(OsdColor osdColor, IWindowsFormsEditorService editorService)
        {
            InitializeComponent();
            this.editorService = editorService;
            Unclassified.UI.UIPreferences.UpdateFont(this, this.Font, SystemFonts.MessageBoxFont);
            this.OsdColor = osdColor;
        }

        private void ColorNum_ValueChanged(object sender, EventArgs e)
        {
            PreviewPanel.Invalidate();
        }

        private void PreviewPanel_Paint(object sender, PaintEventArgs e)
        {
            // A checkerboard under the colour shows how transparent it is.
            const int s = 8;
            for (int x = 0; x < PreviewPanel.Width; x += s)
            {
                for (int y = 0; y < PreviewPanel.Height; y += s)
                {
                    e.Graphics.FillRectangle((x / s + y / s) % 2 == 0 ? Brushes.White : Brushes.LightGray, x, y, s, s);
                }
            }
            using (Brush brush = new SolidBrush(this.OsdColor))
            {
                e.Graphics.FillRectangle(brush, PreviewPanel.ClientRectangle);
            }
        }
    }
}
