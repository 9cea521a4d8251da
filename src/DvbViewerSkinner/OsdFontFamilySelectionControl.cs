using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Defines a control intended to be used by a ComponentModel.UITypeEditor that allows a user 
    /// to select a font family.  This control should be wrapped into a instance of ComponentModel.UITypeEditor
    /// returned by a call to the FontNameEditor.GetEditor() method.
    /// </summary>
    public class OsdFontFamilySelectionControl : UserControl
    {
        string fontFamily;
        IWindowsFormsEditorService editorService;
        private System.ComponentModel.Container components = null;
        ListBox fontsListbox;
        
        /// <summary>
        /// Gets the name of the font family selected by the user
        /// </summary>
        public string FontFamilyName
        {
            get {
                return fontFamily;
            }
            set {
                fontFamily = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of FontFamilySelectionControl
        /// </summary>
        /// <param name="fontFamily">The name of the default font family to show as selected</param>
        /// <param name="editorService">The service which will be used to close this dropdown if the user selects an entry</param>
        public OsdFontFamilySelectionControl(string fontFamily, IWindowsFormsEditorService editorService )
        {
            // InitializeComponent must run first so fontsListbox exists before families are added
            // and selected.
            InitializeComponent();
            
            this.fontFamily = fontFamily;
            this.editorService = editorService;
            
            // now enumerate all font families and insert them into the ListBox
            foreach( FontFamily fam in FontFamily.Families )
            {
                // Items are FontFamily objects, not names, so the draw and click handlers cast
                // them back to FontFamily.
                fontsListbox.Items.Add( fam );
                
                // see if this is the font family that is selected, if so, select it
                if ( fam.Name == fontFamily )
                {
                    fontsListbox.SelectedItem = fam;
                }
            }
        }
        
        /// <summary>
        /// ItemHeight 22 with OwnerDrawFixed gives every row the same height, tall enough for the
        /// 12-point sample drawn in each row.
        /// </summary>
        private void InitializeComponent()
        {
            this.fontsListbox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // fontsListbox
            // 
            this.fontsListbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fontsListbox.ItemHeight = 22;
            this.fontsListbox.Location = new System.Drawing.Point(0, 0);
            this.fontsListbox.Size = new System.Drawing.Size(100, 100);
            this.fontsListbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontsListbox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.fontsListbox.Click += new System.EventHandler(this.fontsListbox_Click);
            this.fontsListbox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.fontsListbox_PreviewKeyDown);
            this.fontsListbox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.fontsListbox_DrawItem);
            // 
            // FontFamilySelectionControl
            // 
            this.Controls.Add(this.fontsListbox);
            this.Size = new System.Drawing.Size(200, 200);
            this.ResumeLayout(false);
        }
        
        //Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        
        /// <summary>
        /// Draws an individual entry into the list box
        /// </summary>
        void fontsListbox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // get the FontFamily to display from the Items collection
            FontFamily fam = (FontFamily)fontsListbox.Items[e.Index];
            
            Color foreColor = SystemColors.WindowText;
            Color backColor = SystemColors.Window;
            
            // if the item is selected, we must first paint the background with the highlight color and set our text color to highlight text as well
            if( ( e.State & DrawItemState.Selected ) != 0 )
            {
                foreColor = SystemColors.HighlightText;
                backColor = SystemColors.Highlight;
            }
            
            // paint the background
            using(Brush backgroundBrush = new SolidBrush( backColor ))
            {
                // The background is filled before the text because owner draw paints nothing on
                // its own, and the last row's text would otherwise remain.
                e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
            }
            
            // draw the font family 
            FontStyle targetStyle = FontStyle.Regular;
            
            // try to create the font using the style specified
            if(!fam.IsStyleAvailable(targetStyle))
            {
                // Some families lack a Regular face; styles are tried in the order Regular,
                // Italic, Bold, then Bold Italic until one is available.
                targetStyle = FontStyle.Italic;
            }
            if(!fam.IsStyleAvailable(targetStyle))
            {
                targetStyle = FontStyle.Bold;
            }
            if(!fam.IsStyleAvailable(targetStyle))
            {
                targetStyle = FontStyle.Italic | FontStyle.Bold;
            }
            
            // check to see if we were able to find a family. If not create a default
            // font to use
            Font font;
            if(!fam.IsStyleAvailable(targetStyle))
            {
                // If no style is available, the system message box font is used so the name is
                // still drawn.
                font = SystemFonts.MessageBoxFont;
            }
            else
            {
                // create the font to use and then start drawing
                font = new Font(fam, 12f, targetStyle);
            }
            
            using(Brush textBrush = new SolidBrush(foreColor))
            {
                // create the formatting settings we'll use to paint the string
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.None;
                format.FormatFlags = StringFormatFlags.NoWrap;
                
                // NoWrap with no trimming keeps a long family name on one line, clipped at the
                // row's edge.
                e.Graphics.DrawString(fam.Name, font, textBrush, e.Bounds, format);
                format.Dispose();
            }
            
            // dispose of the font since it is unmanaged
            font.Dispose();
            
            // if it has the focus, draw the focus rect
            if(((e.State & DrawItemState.Focus) != 0))
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds);
            }
        }
        
        void fontsListbox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter is caught in PreviewKeyDown so the keyboard can commit a choice the same way a
            // click does.
            if( e.KeyCode == Keys.Return )
            {
                // wire straight up to the mouse-click handler
                fontsListbox_Click(fontsListbox, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Called when the user selects a family from the listbox. Closes the dropdown and allows the value to propagate
        /// </summary>
        void fontsListbox_Click(object sender, EventArgs e)
        {
            // A click on empty space leaves SelectedItem null, so the dropdown stays open and the
            // value is unchanged.
            if( fontsListbox.SelectedItem is FontFamily )
            {
                fontFamily = ((FontFamily)fontsListbox.SelectedItem ).Name;
                // Closing the dropdown lets the editor read FontFamilyName and store it as the new
                // value.
                editorService.CloseDropDown();
            }
        }
    }
}
