/*
 * Lets the user pick an OsdFont's family, size and bold, italic and underline flags, keeping
 * paired controls in step and redrawing a preview after each change. The OsdFont property both
 * reads the choice from the controls and loads a value into them. dataLoaded holds back previews
 * while a value loads, and updatingData stops paired handlers re-entering each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DvbViewerSkinner
{
    public partial class OsdFontSelectionDialog : Form
    {
        /// <summary>
        /// The form's font after the last font update, handed to the next update as the previous
        /// font.
        /// </summary>
        private Font prevFont;
        private IWindowsFormsEditorService editorService;

        /// <summary>
        /// False while the OsdFont setter writes controls, so the handlers it triggers skip partial
        /// previews.
        /// </summary>
        private bool dataLoaded;
        /// <summary>
        /// Set while a handler writes its partner control, so that control's handler returns at
        /// once instead of echoing back.
        /// </summary>
        private bool updatingData;


        public OsdFont OsdFont
        {
            get
            {
                // Typed text that matched no family leaves nothing selected and yields
                // OsdFont.Empty.
                if (FamilyList.SelectedItem == null)
                    return OsdFont.Empty;
                return new OsdFont((string)FamilyList.SelectedItem, (int)SizeNum.Value, BoldCheck.Checked, ItalicCheck.Checked, UnderlineCheck.Checked);
            }
            set
            {
                dataLoaded = false;
                this.FamilyText.Text = value.FamilyName;
                FamilyList.SelectedItem = value.FamilyName;
                BoldCheck.Checked = value.Bold;
                ItalicCheck.Checked = value.Italic;
                UnderlineCheck.Checked = value.Underline;
                // Clamped to SizeNum.Maximum (9999), which NumericUpDown requires; the list uses
                // the unclamped size and is left unselected for sizes it doesn't contain.
                SizeNum.Value = Math.Min(value.Size, SizeNum.Maximum);
                SizeList.SelectedItem = value.Size.ToString();
                dataLoaded = true;
                UpdatePreview();
            }
        }

        public OsdFontSelectionDialog(OsdFont osdFont, IWindowsFormsEditorService editorService)
        {
            InitializeComponent();
            this.editorService = editorService;
            Unclassified.UI.UIPreferences.UpdateFont(this, this.Font, SystemFonts.MessageBoxFont);
            prevFont = this.Font;

            for (int q = 2; q <= 4; q++)
            {
                Unclassified.UI.MySizeGrip c = new Unclassified.UI.MySizeGrip();
                c.KeepBottomRight = true;
                c.Quarter = q;
                this.Controls.Add(c);
                c.BringToFront();
            }

            // The list and the autocomplete source get the same installed family names, so
            // completed text matches a list item.
            foreach (FontFamily ff in FontFamily.Families)
            {
                FamilyList.Items.Add(ff.Name);
                FamilyText.AutoCompleteCustomSource.Add(ff.Name);
            }
            SizeList.Items.Add("8");
            SizeList.Items.Add("9");
            SizeList.Items.Add("10");
            SizeList.Items.Add("11");
            SizeList.Items.Add("12");
            SizeList.Items.Add("14");
            SizeList.Items.Add("16");
            SizeList.Items.Add("18");
            SizeList.Items.Add("20");
            SizeList.Items.Add("22");
            SizeList.Items.Add("24");
            SizeList.Items.Add("26");
            SizeList.Items.Add("28");
            SizeList.Items.Add("32");
            SizeList.Items.Add("40");
            SizeList.Items.Add("50");
            SizeList.Items.Add("60");
            SizeList.Items.Add("70");
            SizeList.Items.Add("80");
            SizeList.Items.Add("90");
            SizeList.Items.Add("100");

            // Loaded last, after both lists are filled, so the setter can select the family and
            // size among their items.
            this.OsdFont = osdFont;
        }

        protected override void OnSystemColorsChanged(EventArgs e)
        {
            base.OnSystemColorsChanged(e);
            Unclassified.UI.UIPreferences.UpdateFormFont(this, prevFont, SystemFonts.MessageBoxFont);
            prevFont = this.Font;
        }

        private void UpdatePreview()
        {
            if (!dataLoaded)
                return;

            // Reads the controls through the OsdFont getter; the old preview font is disposed only
            // when it is replaced.
            Font f = OsdFont.GetFont();
            if (f != null)
            {
                if (PreviewText.Font != null)
                    PreviewText.Font.Dispose();
                PreviewText.Font = f;
            }
            else if (!string.IsNullOrEmpty(OsdFont.LastError))
            {
                if (PreviewText.Font != null)
                    PreviewText.Font.Dispose();
                PreviewText.Font = SystemFonts.MessageBoxFont;

                MessageBox.Show("Die gewählte Schriftart kann nicht angezeigt werden.\n" + OsdFont.LastError, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FamilyText_TextChanged(object sender, EventArgs e)
        {
            if (updatingData)
                return;

            updatingData = true;
            // Selects the first listed family starting with the typed text, ignoring case; empty
            // text selects the first item, and no match leaves nothing selected.
            this.FamilyList.SelectedItem = null;
            foreach (string s in FamilyList.Items)
            {
                if (s.ToLower().StartsWith(FamilyText.Text.ToLower()))
                {
                    FamilyList.SelectedItem = s;
                    break;
                }
            }
            updatingData = false;

            UpdatePreview();
        }

        private void FamilyList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingData)
                return;
            updatingData = true;

            if (FamilyList.SelectedItem != null)
                this.FamilyText.Text = FamilyList.SelectedItem.ToString();
            
            updatingData = false;
            UpdatePreview();
        }
        
        private void Style_CheckChanged(object sender, EventArgs e)
        {
            if (updatingData)
                return;

            UpdatePreview();
        }
        
        private void SizeNum_ValueChanged(object sender, EventArgs e)
        {
            if (updatingData)
                return;
            updatingData = true;

            // Sizes missing from the list, such as 13, leave it unselected.
            SizeList.SelectedItem = SizeNum.Value.ToString();

            updatingData = false;
            UpdatePreview();
        }

        private void SizeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingData)
                return;
            updatingData = true;

            SizeNum.Value = int.Parse(SizeList.SelectedItem.ToString());
            
            updatingData = false;
            UpdatePreview();
        }

        private void PreviewText_SizeChanged(object sender, EventArgs e)
        {
            // Keeps 250 pixels of form height beyond the preview: a preview grown to 120 raises a
            // form under 370 to 370.
            if (this.Height - PreviewText.Height < 250)
                this.Height = PreviewText.Height + 250;
        }
    }
}
