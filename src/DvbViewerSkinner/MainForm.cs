/*
 * Main window of an editor for OSD skins that are stored as a folder of XML files. It reads
 * index.xml, font.xml, references.xml and the page files into a tree, shows the chosen page on an
 * OsdCanvas, and writes modified pages, font.xml and index.xml back, keeping .bak copies of the
 * last two. The tree selection drives LoadPage, which gives page.Controls to the object list and,
 * through the list's checkboxes, to the canvas. Canvas selection, list selection and the property
 * grid are kept in step by handlers guarded by updatingObjectsList. Z order is the order of
 * page.Controls, with the last item frontmost, and most edits change that list and then call
 * FillObjectsList followed by SetCheckedControls. Unsaved state is held in FileSaveMenu.Enabled
 * together with a trailing " *" on tree nodes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Unclassified;
using Unclassified.UI;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Main window and owner of the editing state. skinData is the open skin and page is the file
    /// shown on the canvas. pageNodes links each loaded file to its tree node, so the save and
    /// modified handlers can add or strip the " *" marker. A second reference to the skin is kept
    /// in a static field, so code without a form reference can reach it.
    /// </summary>
    public class MainForm : Form
    {
        private IContainer components;

        private Mutex appMutex = new Mutex(false, "Unclassified.DvbViewerSkinner");

        /// <summary>
        /// Disposes the designer container. It owns the context menu, the variables timer and the
        /// mouse filter, because those three were constructed with components as their container.
        /// The other controls are children of the form and are handled by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer code (Windows Form Designer)

        /// <summary>
        /// Builds the layout. splitContainer1 puts the vertical tool strip to the left of
        /// splitContainer2. The left panel of splitContainer2 scrolls the OsdCanvas, and its fixed
        /// right panel stacks the file tree, the object list and the property grid through
        /// splitContainer3 and splitContainer4. The canvas is bound to ObjectProperties and uses
        /// contextMenuStrip1, whose items reuse the Edit and Selection handlers. The shortcut
        /// values written as RButton|MButton|Space with Control and Back|Space with Control are the
        /// numeric equivalents of Ctrl+Up and Ctrl+Down. Edit Delete only displays Entf; the Delete
        /// key itself is handled by the list and canvas KeyDown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ToolsToolbar = new System.Windows.Forms.ToolStrip();
            this.PointToolbutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonToolbutton = new System.Windows.Forms.ToolStripButton();
            this.CheckMarkToolbutton = new System.Windows.Forms.ToolStripButton();
            this.IconButtonToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ImageToolbutton = new System.Windows.Forms.ToolStripButton();
            this.LabelToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ListBoxToolbutton = new System.Windows.Forms.ToolStripButton();
            this.MenuToolbutton = new System.Windows.Forms.ToolStripButton();
            this.NumInputToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ProgressToolbutton = new System.Windows.Forms.ToolStripButton();
            this.SelectButtonToolbutton = new System.Windows.Forms.ToolStripButton();
            this.SliderToolbutton = new System.Windows.Forms.ToolStripButton();
            this.SpinControlToolbutton = new System.Windows.Forms.ToolStripButton();
            this.TextBoxToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ThumbnailPanelToolbutton = new System.Windows.Forms.ToolStripButton();
            this.TickProgressToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ToggleButtonToolbutton = new System.Windows.Forms.ToolStripButton();
            this.VideoWindowToolbutton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.OsdCanvas = new OsdCanvas();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextCutMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextCopyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextPasteMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextDuplicateMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextDeleteMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextForwardMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextBackwardMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextToFrontMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextToBackMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ObjectProperties = new System.Windows.Forms.PropertyGrid();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.borderPanel1 = new Unclassified.UI.BorderPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.ProjectTree = new System.Windows.Forms.TreeView();
            this.ProjectTreeLabel = new System.Windows.Forms.Label();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.borderPanel2 = new Unclassified.UI.BorderPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ObjectsListLabel = new System.Windows.Forms.Label();
            this.ObjectsList = new System.Windows.Forms.ListView();
            this.ObjectsListHeader = new System.Windows.Forms.ColumnHeader();
            this.ObjectsListToolstrip = new System.Windows.Forms.ToolStrip();
            this.ObjectsByZOrderToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ObjectsByTypeToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ObjectsByIDToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ObjectsByDescToolbutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ObjectsForwardToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ObjectsBackwardToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ObjectsToFrontToolbutton = new System.Windows.Forms.ToolStripButton();
            this.ObjectsToBackToolbutton = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.borderPanel3 = new Unclassified.UI.BorderPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ObjectPropertiesLabel = new System.Windows.Forms.Label();
            this.ObjectPropertiesToolstrip = new System.Windows.Forms.ToolStrip();
            this.PropertiesCategoriesToolbutton = new System.Windows.Forms.ToolStripButton();
            this.PropertiesSortToolbutton = new System.Windows.Forms.ToolStripButton();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileOpenMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSaveMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.FileTestMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.FileQuitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditUndoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditRedoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.EditCutMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditCopyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditPasteMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.EditDuplicateMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.EditDeleteMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.EditSelectAllMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewZoomMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewZoomOriginalMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewZoomHalfMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewZoomDoubleMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.ViewZoomDecreaseMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewZoomIncreaseMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.ViewZoomWidescreenMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewBackgroundMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewBackgroundLightMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewBackgroundMediumMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewBackgroundDarkMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ViewBorderMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewColorUpperMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewTranslatePropertiesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewControlIDsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewNavigationMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewResolveVariablesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ViewPalettesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewProjectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewObjectsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewPropertiesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.ViewVariablesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectionMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectionForwardMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectionBackwardMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectionToFrontMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectionToBackMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpDocumentationMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpAboutMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.MainStatus = new System.Windows.Forms.StatusStrip();
            this.HelpStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.HoveredControlStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.SelectedControlStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.VariablesUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.mouseFilter1 = new Unclassified.MouseFilter(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.ToolsToolbar.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.borderPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.borderPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.ObjectsListToolstrip.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.borderPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ObjectPropertiesToolstrip.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.MainStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ToolsToolbar);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(924, 656);
            this.splitContainer1.SplitterDistance = 35;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 1;
            this.splitContainer1.TabStop = false;
            // 
            // ToolsToolbar
            // 
            this.ToolsToolbar.Dock = System.Windows.Forms.DockStyle.Left;
            this.ToolsToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolsToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PointToolbutton,
            this.toolStripSeparator2,
            this.ButtonToolbutton,
            this.CheckMarkToolbutton,
            this.IconButtonToolbutton,
            this.ImageToolbutton,
            this.LabelToolbutton,
            this.ListBoxToolbutton,
            this.MenuToolbutton,
            this.NumInputToolbutton,
            this.ProgressToolbutton,
            this.SelectButtonToolbutton,
            this.SliderToolbutton,
            this.SpinControlToolbutton,
            this.TextBoxToolbutton,
            this.ThumbnailPanelToolbutton,
            this.TickProgressToolbutton,
            this.ToggleButtonToolbutton,
            this.VideoWindowToolbutton});
            this.ToolsToolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.ToolsToolbar.Location = new System.Drawing.Point(2, 0);
            this.ToolsToolbar.Name = "ToolsToolbar";
            this.ToolsToolbar.Size = new System.Drawing.Size(24, 656);
            this.ToolsToolbar.TabIndex = 0;
            // 
            // PointToolbutton
            // 
            this.PointToolbutton.Checked = true;
            this.PointToolbutton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PointToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PointToolbutton.Image = DvbViewerSkinner.Properties.Resources.PointerHS;
            this.PointToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PointToolbutton.Name = "PointToolbutton";
            this.PointToolbutton.Size = new System.Drawing.Size(21, 20);
            this.PointToolbutton.Text = "Zeiger";
            this.PointToolbutton.Click += new System.EventHandler(this.PointToolbutton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(21, 6);
            // 
            // ButtonToolbutton
            // 
            this.ButtonToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ButtonToolbutton.Image = DvbViewerSkinner.Properties.Resources.Control_Button;
            this.ButtonToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonToolbutton.Name = "ButtonToolbutton";
            this.ButtonToolbutton.Size = new System.Drawing.Size(21, 20);
            this.ButtonToolbutton.Text = "Button";
            this.ButtonToolbutton.Click += new System.EventHandler(this.ButtonToolbutton_Click);
            // 
            // CheckMarkToolbutton
            // 
            this.CheckMarkToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CheckMarkToolbutton.Image = DvbViewerSkinner.Properties.Resources.Control_Checkbox;
            this.CheckMarkToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CheckMarkToolbutton.Name = "CheckMarkToolbutton";
            this.CheckMarkToolbutton.Size = new System.Drawing.Size(21, 20);
            this.CheckMarkToolbutton.Text = "CheckMark";
            this.CheckMarkToolbutton.Click += new System.EventHandler(this.CheckMarkToolbutton_Click);
            // 
            // IconButtonToolbutton
            // 
            this.IconButtonToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IconButtonToolbutton.Image = DvbViewerSkinner.Properties.Resources.IconButton;
            this.IconButtonToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IconButtonToolbutton.Name = "IconButtonToolbutton";
            this.IconButtonToolbutton.Size = new System.Drawing.Size(21, 20);
            this.IconButtonToolbutton.Text = "IconButton";
            this.IconButtonToolbutton.Click += new System.EventHandler(this.IconButtonToolbutton_Click);
            // 
            // ImageToolbutton
            // 
            this.ImageToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ImageToolbutton.Image = DvbViewerSkinner.Properties.Resources.Control_PictureBox;
            this.ImageToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ImageToolbutton.Name = "ImageToolbutton";
            this.ImageToolbutton.Size = new System.Drawing.Size(21, 20);
            this.ImageToolbutton.Text = "Image";
            this.ImageToolbutton.Click += new System.EventHandler(this.ImageToolbutton_Click);
            // 
            // LabelToolbutton
            // 
            this.LabelToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LabelToolbutton.Image = DvbViewerSkinner.Properties.Resources.Control_Label;
            this.LabelToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LabelToolbutton.Name = "LabelToolbutton";
            this.LabelToolbutton.Size = new System.Drawing.Size(21, 20);
            this.LabelToolbutton.Text = "Label";
            this.LabelToolbutton.Click += new System.EventHandler(this.LabelToolbutton_Click);
            // 
            // ListBoxToolbutton
            // 
            this.ListBoxToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ListBoxToolbutton.Image = DvbViewerSkinner.Properties.Resources.Control_ListBox;
            this.ListBoxToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ListBoxToolbutton.Name = "ListBoxToolbutton";
            this.ListBoxToolbutton.Size = new System.Drawing.Size(21, 20);
            this.ListBoxToolbutton.Text = "ListBox";
            this.ListBoxToolbutton.Click += new System.EventHandler(this.ListBoxToolbutton_Click);
            // 
            // MenuToolbutton
            // 
            this.MenuToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuToolbutton.Image = DvbViewerSkinner.Properties.Resources.Control_MainMenu;
            this.MenuToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuToolbutton.Name = "MenuToolbutton";
            this.MenuToolbutton.Size = new System.Drawing.Size(21, 20);
            this.MenuToolbutton.Text = "Menu";
            this.MenuToolbutton.Click += new System.EventHandler(this.MenuToolbutton_Click);
            // 
            // NumInputToolbutton
            // 
            this.NumInputToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NumInputToolbutton.Image = DvbViewerSkinner.Properties.Resources.questionmark;
            this.NumInputToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NumInputToolbutton.Name = "NumInputToolbutton";
            this.NumInputToolbutton.Size = new System.Drawing.Size(21, 20);
            this.NumInputToolbutton.Text = "NumInput";
            this.NumInputToolbutton.Click += new System.EventHandler(this.NumInputToolbutton_Click);
            // 
            // ProgressToolbutton
            // 
            this.ProgressToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ProgressToolbutton.Image = DvbViewerSkinner.Properties.Resources.Control_ProgressBar;
            this.ProgressToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ProgressToolbutton.Name = "ProgressToolbutton";
            this.ProgressToolbutton.Size = new System.Drawing.Size(21, 20);
            this.ProgressToolbutton.Text = "Progress";
            this.ProgressToolbutton.Click += new System.EventHandler(this.ProgressToolbutton_Click);
            // 
            // SelectButtonToolbutton
            // 
            this.SelectButtonToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SelectButtonToolbutton.Image = DvbViewerSkinner.Properties.Resources.SelectButton;
            this.SelectButtonToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SelectButtonToolbutton.Name = "SelectButtonToolbutton";
            this.SelectButtonToolbutton.Size = new System.Drawing.Size(21, 20);
            this.SelectButtonToolbutton.Text = "SelectButton";
            this.SelectButtonToolbutton.Click += new System.EventHandler(this.SelectButtonToolbutton_Click);
            // 
            // SliderToolbutton
            // 
            this.SliderToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SliderToolbutton.Image = DvbViewerSkinner.Properties.Resources.Control_TrackBar;
            this.SliderToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SliderToolbutton.Name = "SliderToolbutton";
            this.SliderToolbutton.Size = new System.Drawing.Size(21, 20);
            this.SliderToolbutton.Text = "Slider";
            this.SliderToolbutton.Click += new System.EventHandler(this.SliderToolbutton_Click);
            // 
            // SpinControlToolbutton
            // 
            this.SpinControlToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SpinControlToolbutton.Image = DvbViewerSkinner.Properties.Resources.Control_NumericUpDown;
            this.SpinControlToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SpinControlToolbutton.Name = "SpinControlToolbutton";
            this.SpinControlToolbutton.Size = new System.Drawing.Size(21, 20);
            this.SpinControlToolbutton.Text = "SpinControl";
            this.SpinControlToolbutton.Click += new System.EventHandler(this.SpinControlToolbutton_Click);
            // 
            // TextBoxToolbutton
            // 
            this.TextBoxToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TextBoxToolbutton.Image = DvbViewerSkinner.Properties.Resources.Control_TextBox;
            this.TextBoxToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TextBoxToolbutton.Name = "TextBoxToolbutton";
            this.TextBoxToolbutton.Size = new System.Drawing.Size(21, 20);
            this.TextBoxToolbutton.Text = "TextBox";
            this.TextBoxToolbutton.Click += new System.EventHandler(this.TextBoxToolbutton_Click);
            // 
            // ThumbnailPanelToolbutton
            // 
            this.ThumbnailPanelToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ThumbnailPanelToolbutton.Image = DvbViewerSkinner.Properties.Resources.ThumbnailViewHS;
            this.ThumbnailPanelToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ThumbnailPanelToolbutton.Name = "ThumbnailPanelToolbutton";
            this.ThumbnailPanelToolbutton.Size = new System.Drawing.Size(21, 20);
            this.ThumbnailPanelToolbutton.Text = "ThumbnailPanel";
            this.ThumbnailPanelToolbutton.Click += new System.EventHandler(this.ThumbnailPanelToolbutton_Click);
            // 
            // TickProgressToolbutton
            // 
            this.TickProgressToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TickProgressToolbutton.Image = DvbViewerSkinner.Properties.Resources.TickProgress;
            this.TickProgressToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TickProgressToolbutton.Name = "TickProgressToolbutton";
            this.TickProgressToolbutton.Size = new System.Drawing.Size(21, 20);
            this.TickProgressToolbutton.Text = "TickProgress";
            this.TickProgressToolbutton.Click += new System.EventHandler(this.TickProgressToolbutton_Click);
            // 
            // ToggleButtonToolbutton
            // 
            this.ToggleButtonToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToggleButtonToolbutton.Image = DvbViewerSkinner.Properties.Resources.ToggleButton;
            this.ToggleButtonToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToggleButtonToolbutton.Name = "ToggleButtonToolbutton";
            this.ToggleButtonToolbutton.Size = new System.Drawing.Size(21, 20);
            this.ToggleButtonToolbutton.Text = "ToggleButton";
            this.ToggleButtonToolbutton.Click += new System.EventHandler(this.ToggleButtonToolbutton_Click);
            // 
            // VideoWindowToolbutton
            // 
            this.VideoWindowToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.VideoWindowToolbutton.Image = DvbViewerSkinner.Properties.Resources.video_television;
            this.VideoWindowToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.VideoWindowToolbutton.Name = "VideoWindowToolbutton";
            this.VideoWindowToolbutton.Size = new System.Drawing.Size(21, 20);
            this.VideoWindowToolbutton.Text = "VideoWindow";
            this.VideoWindowToolbutton.Click += new System.EventHandler(this.VideoWindowToolbutton_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.AutoScroll = true;
            this.splitContainer2.Panel1.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.splitContainer2.Panel1.Controls.Add(this.OsdCanvas);
            this.splitContainer2.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer2_Panel1_Paint);
            this.splitContainer2.Panel1.Click += new System.EventHandler(this.splitContainer2_Panel1_Click);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(888, 656);
            this.splitContainer2.SplitterDistance = 581;
            this.splitContainer2.TabIndex = 0;
            this.splitContainer2.TabStop = false;
            this.splitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer2_SplitterMoved);
            // 
            // OsdCanvas
            // 
            this.OsdCanvas.BackColor = System.Drawing.SystemColors.Control;
            this.OsdCanvas.BackColor1 = System.Drawing.Color.FromArgb(221, 221, 221);
            this.OsdCanvas.BackColor2 = System.Drawing.Color.FromArgb(230, 230, 230);
            this.OsdCanvas.ContextMenuStrip = this.contextMenuStrip1;
            this.OsdCanvas.HighlightControlIDs = false;
            this.OsdCanvas.HighlightNavigation = false;
            this.OsdCanvas.Location = new System.Drawing.Point(12, 12);
            this.OsdCanvas.Margin = new System.Windows.Forms.Padding(12);
            this.OsdCanvas.Name = "OsdCanvas";
            this.OsdCanvas.PropertyGrid = this.ObjectProperties;
            this.OsdCanvas.Size = new System.Drawing.Size(352, 386);
            this.OsdCanvas.TabIndex = 0;
            this.OsdCanvas.WidescreenSimulation = false;
            this.OsdCanvas.ZoomFactor = 1F;
            this.OsdCanvas.SelectionChanged += new System.EventHandler(this.OsdCanvas_SelectionChanged);
            this.OsdCanvas.ObjectPropertyChanged += new System.EventHandler(this.OsdCanvas_ObjectPropertyChanged);
            this.OsdCanvas.OsdControlHovered += new System.EventHandler<OsdCanvasControlEventArgs>(this.OsdCanvas_ControlHovered);
            this.OsdCanvas.OsdControlAdded += new System.EventHandler<OsdCanvasControlEventArgs>(this.OsdCanvas_OsdControlAdded);
            this.OsdCanvas.Enter += new System.EventHandler(this.OsdCanvas_Enter);
            this.OsdCanvas.ObjectPropertyChanged2 += new System.EventHandler(this.OsdCanvas_ObjectPropertyChanged2);
            this.OsdCanvas.Leave += new System.EventHandler(this.OsdCanvas_Leave);
            this.OsdCanvas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OsdCanvas_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextCutMenu,
            this.ContextCopyMenu,
            this.ContextPasteMenu,
            this.toolStripMenuItem7,
            this.ContextDuplicateMenu,
            this.toolStripMenuItem8,
            this.ContextDeleteMenu,
            this.toolStripMenuItem9,
            this.ContextForwardMenu,
            this.ContextBackwardMenu,
            this.ContextToFrontMenu,
            this.ContextToBackMenu});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(186, 220);
            // 
            // ContextCutMenu
            // 
            this.ContextCutMenu.Image = DvbViewerSkinner.Properties.Resources.CutHS;
            this.ContextCutMenu.Name = "ContextCutMenu";
            this.ContextCutMenu.Size = new System.Drawing.Size(185, 22);
            this.ContextCutMenu.Text = "Ausschneiden";
            // 
            // ContextCopyMenu
            // 
            this.ContextCopyMenu.Image = DvbViewerSkinner.Properties.Resources.CopyHS;
            this.ContextCopyMenu.Name = "ContextCopyMenu";
            this.ContextCopyMenu.Size = new System.Drawing.Size(185, 22);
            this.ContextCopyMenu.Text = "Kopieren";
            // 
            // ContextPasteMenu
            // 
            this.ContextPasteMenu.Image = DvbViewerSkinner.Properties.Resources.PasteHS;
            this.ContextPasteMenu.Name = "ContextPasteMenu";
            this.ContextPasteMenu.Size = new System.Drawing.Size(185, 22);
            this.ContextPasteMenu.Text = "Einfügen";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(182, 6);
            // 
            // ContextDuplicateMenu
            // 
            this.ContextDuplicateMenu.Name = "ContextDuplicateMenu";
            this.ContextDuplicateMenu.Size = new System.Drawing.Size(185, 22);
            this.ContextDuplicateMenu.Text = "Duplizieren";
            this.ContextDuplicateMenu.ToolTipText = "Dupliziert die ausgewählten Objekte.";
            this.ContextDuplicateMenu.Click += new System.EventHandler(this.EditDuplicateMenu_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(182, 6);
            // 
            // ContextDeleteMenu
            // 
            this.ContextDeleteMenu.Image = DvbViewerSkinner.Properties.Resources.DeleteHS;
            this.ContextDeleteMenu.Name = "ContextDeleteMenu";
            this.ContextDeleteMenu.Size = new System.Drawing.Size(185, 22);
            this.ContextDeleteMenu.Text = "Löschen";
            this.ContextDeleteMenu.ToolTipText = "Löscht die ausgewählten Objekte.";
            this.ContextDeleteMenu.Click += new System.EventHandler(this.EditDeleteMenu_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(182, 6);
            // 
            // ContextForwardMenu
            // 
            this.ContextForwardMenu.Image = DvbViewerSkinner.Properties.Resources.BringForwardHS;
            this.ContextForwardMenu.Name = "ContextForwardMenu";
            this.ContextForwardMenu.Size = new System.Drawing.Size(185, 22);
            this.ContextForwardMenu.Text = "Nach vorne";
            this.ContextForwardMenu.ToolTipText = "Verschiebt die ausgewählten Objekte um eine Position nach vorne.";
            this.ContextForwardMenu.Click += new System.EventHandler(this.SelectionForwardMenu_Click);
            // 
            // ContextBackwardMenu
            // 
            this.ContextBackwardMenu.Image = DvbViewerSkinner.Properties.Resources.SendBackwardHS;
            this.ContextBackwardMenu.Name = "ContextBackwardMenu";
            this.ContextBackwardMenu.Size = new System.Drawing.Size(185, 22);
            this.ContextBackwardMenu.Text = "Nach hinten";
            this.ContextBackwardMenu.ToolTipText = "Verschiebt die ausgewählten Objekte um eine Position nach hinten.";
            this.ContextBackwardMenu.Click += new System.EventHandler(this.SelectionBackwardMenu_Click);
            // 
            // ContextToFrontMenu
            // 
            this.ContextToFrontMenu.Image = DvbViewerSkinner.Properties.Resources.BringToFrontHS;
            this.ContextToFrontMenu.Name = "ContextToFrontMenu";
            this.ContextToFrontMenu.Size = new System.Drawing.Size(185, 22);
            this.ContextToFrontMenu.Text = "In den Vordergrund";
            this.ContextToFrontMenu.ToolTipText = "Verschiebt die ausgewählten Objekte ganz nach vorne.";
            this.ContextToFrontMenu.Click += new System.EventHandler(this.SelectionToFrontMenu_Click);
            // 
            // ContextToBackMenu
            // 
            this.ContextToBackMenu.Image = DvbViewerSkinner.Properties.Resources.SendToBackHS;
            this.ContextToBackMenu.Name = "ContextToBackMenu";
            this.ContextToBackMenu.Size = new System.Drawing.Size(185, 22);
            this.ContextToBackMenu.Text = "In den Hintergrund";
            this.ContextToBackMenu.ToolTipText = "Verschiebt die ausgewählten Objekte ganz nach hinten.";
            this.ContextToBackMenu.Click += new System.EventHandler(this.SelectionToBackMenu_Click);
            // 
            // ObjectProperties
            // 
            this.ObjectProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObjectProperties.Location = new System.Drawing.Point(0, 42);
            this.ObjectProperties.Margin = new System.Windows.Forms.Padding(0);
            this.ObjectProperties.Name = "ObjectProperties";
            this.ObjectProperties.Size = new System.Drawing.Size(303, 249);
            this.ObjectProperties.TabIndex = 0;
            this.ObjectProperties.ToolbarVisible = false;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.borderPanel1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer3.Size = new System.Drawing.Size(303, 656);
            this.splitContainer3.SplitterDistance = 173;
            this.splitContainer3.TabIndex = 0;
            this.splitContainer3.TabStop = false;
            // 
            // borderPanel1
            // 
            this.borderPanel1.Controls.Add(this.tableLayoutPanel3);
            this.borderPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.borderPanel1.Location = new System.Drawing.Point(0, 0);
            this.borderPanel1.Name = "borderPanel1";
            this.borderPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.borderPanel1.Size = new System.Drawing.Size(303, 173);
            this.borderPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.ProjectTree, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.ProjectTreeLabel, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(301, 171);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // ProjectTree
            // 
            this.ProjectTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ProjectTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectTree.HideSelection = false;
            this.ProjectTree.Location = new System.Drawing.Point(0, 17);
            this.ProjectTree.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ProjectTree.Name = "ProjectTree";
            this.ProjectTree.ShowRootLines = false;
            this.ProjectTree.Size = new System.Drawing.Size(301, 154);
            this.ProjectTree.TabIndex = 0;
            this.ProjectTree.Enter += new System.EventHandler(this.ProjectTree_Enter);
            this.ProjectTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ProjectTree_AfterSelect);
            // 
            // ProjectTreeLabel
            // 
            this.ProjectTreeLabel.AutoSize = true;
            this.ProjectTreeLabel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ProjectTreeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectTreeLabel.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.ProjectTreeLabel.Location = new System.Drawing.Point(0, 0);
            this.ProjectTreeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ProjectTreeLabel.Name = "ProjectTreeLabel";
            this.ProjectTreeLabel.Padding = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.ProjectTreeLabel.Size = new System.Drawing.Size(301, 16);
            this.ProjectTreeLabel.TabIndex = 1;
            this.ProjectTreeLabel.Text = "Dateien";
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.borderPanel2);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.tableLayoutPanel4);
            this.splitContainer4.Size = new System.Drawing.Size(303, 479);
            this.splitContainer4.SplitterDistance = 184;
            this.splitContainer4.TabIndex = 0;
            this.splitContainer4.TabStop = false;
            // 
            // borderPanel2
            // 
            this.borderPanel2.Controls.Add(this.tableLayoutPanel1);
            this.borderPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.borderPanel2.Location = new System.Drawing.Point(0, 0);
            this.borderPanel2.Name = "borderPanel2";
            this.borderPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.borderPanel2.Size = new System.Drawing.Size(303, 184);
            this.borderPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ObjectsListLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ObjectsList, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.ObjectsListToolstrip, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(301, 182);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // ObjectsListLabel
            // 
            this.ObjectsListLabel.AutoSize = true;
            this.ObjectsListLabel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ObjectsListLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObjectsListLabel.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.ObjectsListLabel.Location = new System.Drawing.Point(0, 0);
            this.ObjectsListLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ObjectsListLabel.Name = "ObjectsListLabel";
            this.ObjectsListLabel.Padding = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.ObjectsListLabel.Size = new System.Drawing.Size(301, 16);
            this.ObjectsListLabel.TabIndex = 1;
            this.ObjectsListLabel.Text = "Objekte";
            // 
            // ObjectsList
            // 
            this.ObjectsList.AllowDrop = true;
            this.ObjectsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ObjectsList.CheckBoxes = true;
            this.ObjectsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ObjectsListHeader});
            this.ObjectsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObjectsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ObjectsList.HideSelection = false;
            this.ObjectsList.Location = new System.Drawing.Point(0, 41);
            this.ObjectsList.Margin = new System.Windows.Forms.Padding(0);
            this.ObjectsList.Name = "ObjectsList";
            this.ObjectsList.Size = new System.Drawing.Size(301, 141);
            this.ObjectsList.TabIndex = 2;
            this.ObjectsList.UseCompatibleStateImageBehavior = false;
            this.ObjectsList.View = System.Windows.Forms.View.Details;
            this.ObjectsList.ClientSizeChanged += new System.EventHandler(this.ObjectsList_ClientSizeChanged);
            this.ObjectsList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ObjectsList_ItemChecked);
            this.ObjectsList.Enter += new System.EventHandler(this.ObjectsList_Enter);
            this.ObjectsList.DragDrop += new System.Windows.Forms.DragEventHandler(this.ObjectsList_DragDrop);
            this.ObjectsList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ObjectsList_ItemSelectionChanged);
            this.ObjectsList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ObjectsList_KeyDown);
            this.ObjectsList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ObjectsList_ItemDrag);
            this.ObjectsList.DragOver += new System.Windows.Forms.DragEventHandler(this.ObjectsList_DragOver);
            // 
            // ObjectsListToolstrip
            // 
            this.ObjectsListToolstrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ObjectsListToolstrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ObjectsByZOrderToolbutton,
            this.ObjectsByTypeToolbutton,
            this.ObjectsByIDToolbutton,
            this.ObjectsByDescToolbutton,
            this.toolStripSeparator3,
            this.ObjectsForwardToolbutton,
            this.ObjectsBackwardToolbutton,
            this.ObjectsToFrontToolbutton,
            this.ObjectsToBackToolbutton});
            this.ObjectsListToolstrip.Location = new System.Drawing.Point(0, 16);
            this.ObjectsListToolstrip.Name = "ObjectsListToolstrip";
            this.ObjectsListToolstrip.Size = new System.Drawing.Size(301, 25);
            this.ObjectsListToolstrip.TabIndex = 3;
            this.ObjectsListToolstrip.Text = "toolStrip1";
            // 
            // ObjectsByZOrderToolbutton
            // 
            this.ObjectsByZOrderToolbutton.Checked = true;
            this.ObjectsByZOrderToolbutton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ObjectsByZOrderToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ObjectsByZOrderToolbutton.Image = DvbViewerSkinner.Properties.Resources.CascadeWindowsHS;
            this.ObjectsByZOrderToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ObjectsByZOrderToolbutton.Name = "ObjectsByZOrderToolbutton";
            this.ObjectsByZOrderToolbutton.Size = new System.Drawing.Size(23, 22);
            this.ObjectsByZOrderToolbutton.Text = "Nach Ebenenreihenfolge";
            this.ObjectsByZOrderToolbutton.ToolTipText = "Sortiert die Objektliste nach der Ebenenreihenfolge (vorderstes Objekt zuerst).";
            this.ObjectsByZOrderToolbutton.Click += new System.EventHandler(this.ObjectsByZOrderToolbutton_Click);
            // 
            // ObjectsByTypeToolbutton
            // 
            this.ObjectsByTypeToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ObjectsByTypeToolbutton.Image = DvbViewerSkinner.Properties.Resources.VSProject_control;
            this.ObjectsByTypeToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ObjectsByTypeToolbutton.Name = "ObjectsByTypeToolbutton";
            this.ObjectsByTypeToolbutton.Size = new System.Drawing.Size(23, 22);
            this.ObjectsByTypeToolbutton.Text = "Nach Typ";
            this.ObjectsByTypeToolbutton.ToolTipText = "Sortiert die Objektliste nach dem Objekttyp.";
            this.ObjectsByTypeToolbutton.Click += new System.EventHandler(this.ObjectsByTypeToolbutton_Click);
            // 
            // ObjectsByIDToolbutton
            // 
            this.ObjectsByIDToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ObjectsByIDToolbutton.Image = DvbViewerSkinner.Properties.Resources.pageNumberHS;
            this.ObjectsByIDToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ObjectsByIDToolbutton.Name = "ObjectsByIDToolbutton";
            this.ObjectsByIDToolbutton.Size = new System.Drawing.Size(23, 22);
            this.ObjectsByIDToolbutton.Text = "Nach Control-ID";
            this.ObjectsByIDToolbutton.ToolTipText = "Sortiert die Objektliste nach der Control-ID.";
            this.ObjectsByIDToolbutton.Click += new System.EventHandler(this.ObjectsByIDToolbutton_Click);
            // 
            // ObjectsByDescToolbutton
            // 
            this.ObjectsByDescToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ObjectsByDescToolbutton.Image = DvbViewerSkinner.Properties.Resources.SortHS;
            this.ObjectsByDescToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ObjectsByDescToolbutton.Name = "ObjectsByDescToolbutton";
            this.ObjectsByDescToolbutton.Size = new System.Drawing.Size(23, 22);
            this.ObjectsByDescToolbutton.Text = "Nach Beschreibung";
            this.ObjectsByDescToolbutton.ToolTipText = "Sortiert die Objektliste nach der Objektbeschreibung.";
            this.ObjectsByDescToolbutton.Click += new System.EventHandler(this.ObjectsByDescToolbutton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // ObjectsForwardToolbutton
            // 
            this.ObjectsForwardToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ObjectsForwardToolbutton.Image = DvbViewerSkinner.Properties.Resources.BringForwardHS;
            this.ObjectsForwardToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ObjectsForwardToolbutton.Name = "ObjectsForwardToolbutton";
            this.ObjectsForwardToolbutton.Size = new System.Drawing.Size(23, 22);
            this.ObjectsForwardToolbutton.Text = "toolStripButton1";
            this.ObjectsForwardToolbutton.ToolTipText = "Verschiebt die ausgewählten Objekte um eine Position nach vorne.";
            this.ObjectsForwardToolbutton.Click += new System.EventHandler(this.SelectionForwardMenu_Click);
            // 
            // ObjectsBackwardToolbutton
            // 
            this.ObjectsBackwardToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ObjectsBackwardToolbutton.Image = DvbViewerSkinner.Properties.Resources.SendBackwardHS;
            this.ObjectsBackwardToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ObjectsBackwardToolbutton.Name = "ObjectsBackwardToolbutton";
            this.ObjectsBackwardToolbutton.Size = new System.Drawing.Size(23, 22);
            this.ObjectsBackwardToolbutton.Text = "toolStripButton2";
            this.ObjectsBackwardToolbutton.ToolTipText = "Verschiebt die ausgewählten Objekte um eine Position nach hinten.";
            this.ObjectsBackwardToolbutton.Click += new System.EventHandler(this.SelectionBackwardMenu_Click);
            // 
            // ObjectsToFrontToolbutton
            // 
            this.ObjectsToFrontToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ObjectsToFrontToolbutton.Image = DvbViewerSkinner.Properties.Resources.BringToFrontHS;
            this.ObjectsToFrontToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ObjectsToFrontToolbutton.Name = "ObjectsToFrontToolbutton";
            this.ObjectsToFrontToolbutton.Size = new System.Drawing.Size(23, 22);
            this.ObjectsToFrontToolbutton.Text = "toolStripButton3";
            this.ObjectsToFrontToolbutton.ToolTipText = "Verschiebt die ausgewählten Objekte ganz nach vorne.";
            this.ObjectsToFrontToolbutton.Click += new System.EventHandler(this.SelectionToFrontMenu_Click);
            // 
            // ObjectsToBackToolbutton
            // 
            this.ObjectsToBackToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ObjectsToBackToolbutton.Image = DvbViewerSkinner.Properties.Resources.SendToBackHS;
            this.ObjectsToBackToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ObjectsToBackToolbutton.Name = "ObjectsToBackToolbutton";
            this.ObjectsToBackToolbutton.Size = new System.Drawing.Size(23, 22);
            this.ObjectsToBackToolbutton.Text = "toolStripButton4";
            this.ObjectsToBackToolbutton.ToolTipText = "Verschiebt die ausgewählten Objekte ganz nach hinten.";
            this.ObjectsToBackToolbutton.Click += new System.EventHandler(this.SelectionToBackMenu_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.borderPanel3, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.ObjectProperties, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(303, 291);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // borderPanel3
            // 
            this.borderPanel3.AutoSize = true;
            this.borderPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.borderPanel3.Controls.Add(this.tableLayoutPanel2);
            this.borderPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.borderPanel3.Location = new System.Drawing.Point(0, 0);
            this.borderPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.borderPanel3.Name = "borderPanel3";
            this.borderPanel3.Padding = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.borderPanel3.Size = new System.Drawing.Size(303, 42);
            this.borderPanel3.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ObjectPropertiesLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ObjectPropertiesToolstrip, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(301, 41);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // ObjectPropertiesLabel
            // 
            this.ObjectPropertiesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ObjectPropertiesLabel.AutoSize = true;
            this.ObjectPropertiesLabel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ObjectPropertiesLabel.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.ObjectPropertiesLabel.Location = new System.Drawing.Point(0, 0);
            this.ObjectPropertiesLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ObjectPropertiesLabel.Name = "ObjectPropertiesLabel";
            this.ObjectPropertiesLabel.Padding = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.ObjectPropertiesLabel.Size = new System.Drawing.Size(301, 16);
            this.ObjectPropertiesLabel.TabIndex = 1;
            this.ObjectPropertiesLabel.Text = "Eigenschaften";
            // 
            // ObjectPropertiesToolstrip
            // 
            this.ObjectPropertiesToolstrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ObjectPropertiesToolstrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PropertiesCategoriesToolbutton,
            this.PropertiesSortToolbutton});
            this.ObjectPropertiesToolstrip.Location = new System.Drawing.Point(0, 16);
            this.ObjectPropertiesToolstrip.Name = "ObjectPropertiesToolstrip";
            this.ObjectPropertiesToolstrip.Size = new System.Drawing.Size(301, 25);
            this.ObjectPropertiesToolstrip.TabIndex = 2;
            this.ObjectPropertiesToolstrip.Text = "toolStrip1";
            // 
            // PropertiesCategoriesToolbutton
            // 
            this.PropertiesCategoriesToolbutton.Checked = true;
            this.PropertiesCategoriesToolbutton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PropertiesCategoriesToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PropertiesCategoriesToolbutton.Image = DvbViewerSkinner.Properties.Resources.Categories;
            this.PropertiesCategoriesToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PropertiesCategoriesToolbutton.Name = "PropertiesCategoriesToolbutton";
            this.PropertiesCategoriesToolbutton.Size = new System.Drawing.Size(23, 22);
            this.PropertiesCategoriesToolbutton.Text = "Nach Kategorien";
            this.PropertiesCategoriesToolbutton.ToolTipText = "Sortiert die Eigenschaften nach Kategorien.";
            this.PropertiesCategoriesToolbutton.Click += new System.EventHandler(this.PropertiesCategoriesToolbutton_Click);
            // 
            // PropertiesSortToolbutton
            // 
            this.PropertiesSortToolbutton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PropertiesSortToolbutton.Image = DvbViewerSkinner.Properties.Resources.SortHS;
            this.PropertiesSortToolbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PropertiesSortToolbutton.Name = "PropertiesSortToolbutton";
            this.PropertiesSortToolbutton.Size = new System.Drawing.Size(23, 22);
            this.PropertiesSortToolbutton.Text = "Alphabetisch";
            this.PropertiesSortToolbutton.ToolTipText = "Sortiert die Eigenschaften alphabetisch.";
            this.PropertiesSortToolbutton.Click += new System.EventHandler(this.PropertiesSortToolbutton_Click);
            // 
            // MainMenu
            // 
            this.MainMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.ViewMenu,
            this.SelectionMenu,
            this.HelpMenu});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.MainMenu.Size = new System.Drawing.Size(924, 24);
            this.MainMenu.TabIndex = 2;
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileOpenMenu,
            this.FileSaveMenu,
            this.toolStripMenuItem1,
            this.FileTestMenu,
            this.toolStripMenuItem6,
            this.FileQuitMenu});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(46, 20);
            this.FileMenu.Text = "Datei";
            // 
            // FileOpenMenu
            // 
            this.FileOpenMenu.Image = DvbViewerSkinner.Properties.Resources.openHS;
            this.FileOpenMenu.Name = "FileOpenMenu";
            this.FileOpenMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.FileOpenMenu.Size = new System.Drawing.Size(200, 22);
            this.FileOpenMenu.Text = "Skin öffnen...";
            this.FileOpenMenu.ToolTipText = "Öffnet ein Skin-Verzeichnis.";
            this.FileOpenMenu.Click += new System.EventHandler(this.FileOpenMenu_Click);
            // 
            // FileSaveMenu
            // 
            this.FileSaveMenu.Image = DvbViewerSkinner.Properties.Resources.saveHS;
            this.FileSaveMenu.Name = "FileSaveMenu";
            this.FileSaveMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.FileSaveMenu.Size = new System.Drawing.Size(200, 22);
            this.FileSaveMenu.Text = "Skin speichern";
            this.FileSaveMenu.ToolTipText = "Speichert alle Änderungen an den Skin-Dateien ab.";
            this.FileSaveMenu.Click += new System.EventHandler(this.FileSaveMenu_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(197, 6);
            // 
            // FileTestMenu
            // 
            this.FileTestMenu.Image = DvbViewerSkinner.Properties.Resources.FormRunHS;
            this.FileTestMenu.Name = "FileTestMenu";
            this.FileTestMenu.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.FileTestMenu.Size = new System.Drawing.Size(200, 22);
            this.FileTestMenu.Text = "Skin testen";
            this.FileTestMenu.ToolTipText = "Speichert alle Änderungen an den Skin-Dateien ab und startet DVBViewer.";
            this.FileTestMenu.Click += new System.EventHandler(this.FileTestMenu_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(197, 6);
            // 
            // FileQuitMenu
            // 
            this.FileQuitMenu.Name = "FileQuitMenu";
            this.FileQuitMenu.Size = new System.Drawing.Size(200, 22);
            this.FileQuitMenu.Text = "Beenden";
            this.FileQuitMenu.ToolTipText = "Beendet das Programm.";
            this.FileQuitMenu.Click += new System.EventHandler(this.FileQuitMenu_Click);
            // 
            // EditMenu
            // 
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditUndoMenu,
            this.EditRedoMenu,
            this.toolStripMenuItem5,
            this.EditCutMenu,
            this.EditCopyMenu,
            this.EditPasteMenu,
            this.toolStripMenuItem2,
            this.EditDuplicateMenu,
            this.toolStripMenuItem3,
            this.EditDeleteMenu,
            this.toolStripMenuItem10,
            this.EditSelectAllMenu});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(75, 20);
            this.EditMenu.Text = "Bearbeiten";
            // 
            // EditUndoMenu
            // 
            this.EditUndoMenu.Image = DvbViewerSkinner.Properties.Resources.Edit_UndoHS;
            this.EditUndoMenu.Name = "EditUndoMenu";
            this.EditUndoMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
            this.EditUndoMenu.Size = new System.Drawing.Size(213, 22);
            this.EditUndoMenu.Text = "Rückgängig";
            this.EditUndoMenu.ToolTipText = "Macht die letzte Eingabe rückgängig.";
            // 
            // EditRedoMenu
            // 
            this.EditRedoMenu.Image = DvbViewerSkinner.Properties.Resources.Edit_RedoHS;
            this.EditRedoMenu.Name = "EditRedoMenu";
            this.EditRedoMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
            this.EditRedoMenu.Size = new System.Drawing.Size(213, 22);
            this.EditRedoMenu.Text = "Wiederherstellen";
            this.EditRedoMenu.ToolTipText = "Stellt die zuletzt rückgängig gemachte Eingabe wieder her.";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(210, 6);
            // 
            // EditCutMenu
            // 
            this.EditCutMenu.Image = DvbViewerSkinner.Properties.Resources.CutHS;
            this.EditCutMenu.Name = "EditCutMenu";
            this.EditCutMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.EditCutMenu.Size = new System.Drawing.Size(213, 22);
            this.EditCutMenu.Text = "Ausschneiden";
            // 
            // EditCopyMenu
            // 
            this.EditCopyMenu.Image = DvbViewerSkinner.Properties.Resources.CopyHS;
            this.EditCopyMenu.Name = "EditCopyMenu";
            this.EditCopyMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.EditCopyMenu.Size = new System.Drawing.Size(213, 22);
            this.EditCopyMenu.Text = "Kopieren";
            // 
            // EditPasteMenu
            // 
            this.EditPasteMenu.Image = DvbViewerSkinner.Properties.Resources.PasteHS;
            this.EditPasteMenu.Name = "EditPasteMenu";
            this.EditPasteMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.EditPasteMenu.Size = new System.Drawing.Size(213, 22);
            this.EditPasteMenu.Text = "Einfügen";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(210, 6);
            // 
            // EditDuplicateMenu
            // 
            this.EditDuplicateMenu.Name = "EditDuplicateMenu";
            this.EditDuplicateMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.EditDuplicateMenu.Size = new System.Drawing.Size(213, 22);
            this.EditDuplicateMenu.Text = "Duplizieren";
            this.EditDuplicateMenu.ToolTipText = "Dupliziert die ausgewählten Objekte.";
            this.EditDuplicateMenu.Click += new System.EventHandler(this.EditDuplicateMenu_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(210, 6);
            // 
            // EditDeleteMenu
            // 
            this.EditDeleteMenu.Image = DvbViewerSkinner.Properties.Resources.DeleteHS;
            this.EditDeleteMenu.Name = "EditDeleteMenu";
            this.EditDeleteMenu.ShortcutKeyDisplayString = "Entf";
            this.EditDeleteMenu.Size = new System.Drawing.Size(213, 22);
            this.EditDeleteMenu.Text = "Löschen";
            this.EditDeleteMenu.ToolTipText = "Löscht die ausgewählten Objekte.";
            this.EditDeleteMenu.Click += new System.EventHandler(this.EditDeleteMenu_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(210, 6);
            // 
            // EditSelectAllMenu
            // 
            this.EditSelectAllMenu.Name = "EditSelectAllMenu";
            this.EditSelectAllMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
            this.EditSelectAllMenu.Size = new System.Drawing.Size(213, 22);
            this.EditSelectAllMenu.Text = "Alle auswählen";
            this.EditSelectAllMenu.ToolTipText = "Wählt alle Objekte auf der aktuellen Seite aus.";
            this.EditSelectAllMenu.Click += new System.EventHandler(this.EditSelectAllMenu_Click);
            // 
            // ViewMenu
            // 
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewZoomMenu,
            this.ViewBackgroundMenu,
            this.toolStripSeparator4,
            this.ViewBorderMenu,
            this.ViewColorUpperMenu,
            this.ViewTranslatePropertiesMenu,
            this.ViewControlIDsMenu,
            this.ViewNavigationMenu,
            this.ViewResolveVariablesMenu,
            this.toolStripSeparator1,
            this.ViewPalettesMenu,
            this.ViewProjectMenu,
            this.ViewObjectsMenu,
            this.ViewPropertiesMenu,
            this.toolStripMenuItem12,
            this.ViewVariablesMenu});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(59, 20);
            this.ViewMenu.Text = "Ansicht";
            // 
            // ViewZoomMenu
            // 
            this.ViewZoomMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewZoomOriginalMenu,
            this.ViewZoomHalfMenu,
            this.ViewZoomDoubleMenu,
            this.toolStripMenuItem4,
            this.ViewZoomDecreaseMenu,
            this.ViewZoomIncreaseMenu,
            this.toolStripMenuItem11,
            this.ViewZoomWidescreenMenu});
            this.ViewZoomMenu.Image = DvbViewerSkinner.Properties.Resources.ZoomHS;
            this.ViewZoomMenu.Name = "ViewZoomMenu";
            this.ViewZoomMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewZoomMenu.Text = "Zoom";
            // 
            // ViewZoomOriginalMenu
            // 
            this.ViewZoomOriginalMenu.Checked = true;
            this.ViewZoomOriginalMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ViewZoomOriginalMenu.Name = "ViewZoomOriginalMenu";
            this.ViewZoomOriginalMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D0)));
            this.ViewZoomOriginalMenu.Size = new System.Drawing.Size(208, 22);
            this.ViewZoomOriginalMenu.Text = "Originalgröße";
            this.ViewZoomOriginalMenu.ToolTipText = "Stellt die Seite in der Originalgröße dar.";
            this.ViewZoomOriginalMenu.Click += new System.EventHandler(this.ViewZoomOriginalMenu_Click);
            // 
            // ViewZoomHalfMenu
            // 
            this.ViewZoomHalfMenu.Name = "ViewZoomHalfMenu";
            this.ViewZoomHalfMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1)));
            this.ViewZoomHalfMenu.Size = new System.Drawing.Size(208, 22);
            this.ViewZoomHalfMenu.Text = "Halbe Größe";
            this.ViewZoomHalfMenu.ToolTipText = "Stellt die Seite in halber Originalgröße dar.";
            this.ViewZoomHalfMenu.Click += new System.EventHandler(this.ViewZoomHalfMenu_Click);
            // 
            // ViewZoomDoubleMenu
            // 
            this.ViewZoomDoubleMenu.Name = "ViewZoomDoubleMenu";
            this.ViewZoomDoubleMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D2)));
            this.ViewZoomDoubleMenu.Size = new System.Drawing.Size(208, 22);
            this.ViewZoomDoubleMenu.Text = "Doppelte Größe";
            this.ViewZoomDoubleMenu.ToolTipText = "Stellt die Seite in doppelter Originalgröße dar.";
            this.ViewZoomDoubleMenu.Click += new System.EventHandler(this.ViewZoomDoubleMenu_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(205, 6);
            // 
            // ViewZoomDecreaseMenu
            // 
            this.ViewZoomDecreaseMenu.Name = "ViewZoomDecreaseMenu";
            this.ViewZoomDecreaseMenu.ShortcutKeyDisplayString = "Strg+-";
            this.ViewZoomDecreaseMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus)));
            this.ViewZoomDecreaseMenu.Size = new System.Drawing.Size(208, 22);
            this.ViewZoomDecreaseMenu.Text = "Verkleinern";
            this.ViewZoomDecreaseMenu.ToolTipText = "Verkleinert die Darstellung der Seite um 10 Prozentpunkte.";
            this.ViewZoomDecreaseMenu.Click += new System.EventHandler(this.ViewZoomDecreaseMenu_Click);
            // 
            // ViewZoomIncreaseMenu
            // 
            this.ViewZoomIncreaseMenu.Name = "ViewZoomIncreaseMenu";
            this.ViewZoomIncreaseMenu.ShortcutKeyDisplayString = "Strg++";
            this.ViewZoomIncreaseMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemplus)));
            this.ViewZoomIncreaseMenu.Size = new System.Drawing.Size(208, 22);
            this.ViewZoomIncreaseMenu.Text = "Vergrößern";
            this.ViewZoomIncreaseMenu.ToolTipText = "Vergrößert die Darstellung der Seite um 10 Prozentpunkte.";
            this.ViewZoomIncreaseMenu.Click += new System.EventHandler(this.ViewZoomIncreaseMenu_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(205, 6);
            // 
            // ViewZoomWidescreenMenu
            // 
            this.ViewZoomWidescreenMenu.Name = "ViewZoomWidescreenMenu";
            this.ViewZoomWidescreenMenu.Size = new System.Drawing.Size(208, 22);
            this.ViewZoomWidescreenMenu.Text = "16:9-Anzeige simulieren";
            this.ViewZoomWidescreenMenu.Click += new System.EventHandler(this.ViewZoomWidescreenMenu_Click);
            // 
            // ViewBackgroundMenu
            // 
            this.ViewBackgroundMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewBackgroundLightMenu,
            this.ViewBackgroundMediumMenu,
            this.ViewBackgroundDarkMenu});
            this.ViewBackgroundMenu.Image = DvbViewerSkinner.Properties.Resources.EditBrightContrastHS;
            this.ViewBackgroundMenu.Name = "ViewBackgroundMenu";
            this.ViewBackgroundMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewBackgroundMenu.Text = "Hintergrund";
            // 
            // ViewBackgroundLightMenu
            // 
            this.ViewBackgroundLightMenu.Checked = true;
            this.ViewBackgroundLightMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ViewBackgroundLightMenu.Name = "ViewBackgroundLightMenu";
            this.ViewBackgroundLightMenu.Size = new System.Drawing.Size(119, 22);
            this.ViewBackgroundLightMenu.Text = "Hell";
            this.ViewBackgroundLightMenu.Click += new System.EventHandler(this.ViewBackgroundLightMenu_Click);
            // 
            // ViewBackgroundMediumMenu
            // 
            this.ViewBackgroundMediumMenu.Name = "ViewBackgroundMediumMenu";
            this.ViewBackgroundMediumMenu.Size = new System.Drawing.Size(119, 22);
            this.ViewBackgroundMediumMenu.Text = "Mittel";
            this.ViewBackgroundMediumMenu.Click += new System.EventHandler(this.ViewBackgroundMediumMenu_Click);
            // 
            // ViewBackgroundDarkMenu
            // 
            this.ViewBackgroundDarkMenu.Name = "ViewBackgroundDarkMenu";
            this.ViewBackgroundDarkMenu.Size = new System.Drawing.Size(119, 22);
            this.ViewBackgroundDarkMenu.Text = "Dunkel";
            this.ViewBackgroundDarkMenu.Click += new System.EventHandler(this.ViewBackgroundDarkMenu_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(238, 6);
            // 
            // ViewBorderMenu
            // 
            this.ViewBorderMenu.Name = "ViewBorderMenu";
            this.ViewBorderMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewBorderMenu.Text = "Rahmen um Objekte anzeigen";
            this.ViewBorderMenu.ToolTipText = "Zeigt einen dünnen Rahmen um Objekte an, deren Größe man sonst nur schwer erkennen kann.";
            this.ViewBorderMenu.Click += new System.EventHandler(this.ViewBorderMenu_Click);
            // 
            // ViewColorUpperMenu
            // 
            this.ViewColorUpperMenu.Image = DvbViewerSkinner.Properties.Resources.FontHS;
            this.ViewColorUpperMenu.Name = "ViewColorUpperMenu";
            this.ViewColorUpperMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewColorUpperMenu.Text = "Farbwerte in Großbuchstaben";
            this.ViewColorUpperMenu.ToolTipText = "Zeigt die hexadezimalen Farbangaben in Großbuchstaben an.";
            this.ViewColorUpperMenu.Click += new System.EventHandler(this.ViewColorUpperMenu_Click);
            // 
            // ViewTranslatePropertiesMenu
            // 
            this.ViewTranslatePropertiesMenu.Image = DvbViewerSkinner.Properties.Resources.locale16;
            this.ViewTranslatePropertiesMenu.Name = "ViewTranslatePropertiesMenu";
            this.ViewTranslatePropertiesMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewTranslatePropertiesMenu.Text = "Übersetzte Eigenschaften";
            this.ViewTranslatePropertiesMenu.ToolTipText = "Verwendet übersetzte Namen für die Objekteigenschaften.";
            this.ViewTranslatePropertiesMenu.Click += new System.EventHandler(this.ViewTranslatePropertiesMenu_Click);
            // 
            // ViewControlIDsMenu
            // 
            this.ViewControlIDsMenu.Image = DvbViewerSkinner.Properties.Resources.pageNumberHS;
            this.ViewControlIDsMenu.Name = "ViewControlIDsMenu";
            this.ViewControlIDsMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.ViewControlIDsMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewControlIDsMenu.Text = "Control-IDs anzeigen";
            this.ViewControlIDsMenu.ToolTipText = "Zeigt die Control-ID zu jedem Objekt auf der Seite an.";
            this.ViewControlIDsMenu.Click += new System.EventHandler(this.ViewControlIDsMenu_Click);
            // 
            // ViewNavigationMenu
            // 
            this.ViewNavigationMenu.Image = DvbViewerSkinner.Properties.Resources.RelationshipsHS;
            this.ViewNavigationMenu.Name = "ViewNavigationMenu";
            this.ViewNavigationMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.ViewNavigationMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewNavigationMenu.Text = "Navigation anzeigen";
            this.ViewNavigationMenu.ToolTipText = "Zeigt Navigationspfeile zu jedem Objekt auf der Seite an.";
            this.ViewNavigationMenu.Click += new System.EventHandler(this.ViewNavigationMenu_Click);
            // 
            // ViewResolveVariablesMenu
            // 
            this.ViewResolveVariablesMenu.Image = DvbViewerSkinner.Properties.Resources.VSObject_Field;
            this.ViewResolveVariablesMenu.Name = "ViewResolveVariablesMenu";
            this.ViewResolveVariablesMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.ViewResolveVariablesMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewResolveVariablesMenu.Text = "Variablen auflösen";
            this.ViewResolveVariablesMenu.Click += new System.EventHandler(this.ViewResolveVariablesMenu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(238, 6);
            // 
            // ViewPalettesMenu
            // 
            this.ViewPalettesMenu.Checked = true;
            this.ViewPalettesMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ViewPalettesMenu.Name = "ViewPalettesMenu";
            this.ViewPalettesMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewPalettesMenu.Text = "Palettenfenster";
            this.ViewPalettesMenu.Click += new System.EventHandler(this.ViewPalettesMenu_Click);
            // 
            // ViewProjectMenu
            // 
            this.ViewProjectMenu.Name = "ViewProjectMenu";
            this.ViewProjectMenu.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.ViewProjectMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewProjectMenu.Text = "Dateien";
            this.ViewProjectMenu.ToolTipText = "Aktiviert die Dateienliste.";
            this.ViewProjectMenu.Click += new System.EventHandler(this.ViewProjectMenu_Click);
            // 
            // ViewObjectsMenu
            // 
            this.ViewObjectsMenu.Image = DvbViewerSkinner.Properties.Resources.VSProject_control;
            this.ViewObjectsMenu.Name = "ViewObjectsMenu";
            this.ViewObjectsMenu.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.ViewObjectsMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewObjectsMenu.Text = "Objekte";
            this.ViewObjectsMenu.ToolTipText = "Aktiviert die Objektliste.";
            this.ViewObjectsMenu.Click += new System.EventHandler(this.ViewObjectsMenu_Click);
            // 
            // ViewPropertiesMenu
            // 
            this.ViewPropertiesMenu.Image = DvbViewerSkinner.Properties.Resources.PropertiesHS;
            this.ViewPropertiesMenu.Name = "ViewPropertiesMenu";
            this.ViewPropertiesMenu.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.ViewPropertiesMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewPropertiesMenu.Text = "Eigenschaften";
            this.ViewPropertiesMenu.ToolTipText = "Aktiviert die Objekteigenschaften.";
            this.ViewPropertiesMenu.Click += new System.EventHandler(this.ViewPropertiesMenu_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(238, 6);
            // 
            // ViewVariablesMenu
            // 
            this.ViewVariablesMenu.Name = "ViewVariablesMenu";
            this.ViewVariablesMenu.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.ViewVariablesMenu.Size = new System.Drawing.Size(241, 22);
            this.ViewVariablesMenu.Text = "DVBViewer-Variablen";
            this.ViewVariablesMenu.Click += new System.EventHandler(this.ViewVariablesMenu_Click);
            // 
            // SelectionMenu
            // 
            this.SelectionMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SelectionForwardMenu,
            this.SelectionBackwardMenu,
            this.SelectionToFrontMenu,
            this.SelectionToBackMenu});
            this.SelectionMenu.Name = "SelectionMenu";
            this.SelectionMenu.Size = new System.Drawing.Size(64, 20);
            this.SelectionMenu.Text = "Auswahl";
            // 
            // SelectionForwardMenu
            // 
            this.SelectionForwardMenu.Image = DvbViewerSkinner.Properties.Resources.BringForwardHS;
            this.SelectionForwardMenu.Name = "SelectionForwardMenu";
            this.SelectionForwardMenu.ShortcutKeyDisplayString = "Strg+Nach oben";
            this.SelectionForwardMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.SelectionForwardMenu.Size = new System.Drawing.Size(245, 22);
            this.SelectionForwardMenu.Text = "Nach vorne";
            this.SelectionForwardMenu.ToolTipText = "Verschiebt die ausgewählten Objekte um eine Position nach vorne.";
            this.SelectionForwardMenu.Click += new System.EventHandler(this.SelectionForwardMenu_Click);
            // 
            // SelectionBackwardMenu
            // 
            this.SelectionBackwardMenu.Image = DvbViewerSkinner.Properties.Resources.SendBackwardHS;
            this.SelectionBackwardMenu.Name = "SelectionBackwardMenu";
            this.SelectionBackwardMenu.ShortcutKeyDisplayString = "Strg+Nach unten";
            this.SelectionBackwardMenu.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.SelectionBackwardMenu.Size = new System.Drawing.Size(245, 22);
            this.SelectionBackwardMenu.Text = "Nach hinten";
            this.SelectionBackwardMenu.ToolTipText = "Verschiebt die ausgewählten Objekte um eine Position nach hinten.";
            this.SelectionBackwardMenu.Click += new System.EventHandler(this.SelectionBackwardMenu_Click);
            // 
            // SelectionToFrontMenu
            // 
            this.SelectionToFrontMenu.Image = DvbViewerSkinner.Properties.Resources.BringToFrontHS;
            this.SelectionToFrontMenu.Name = "SelectionToFrontMenu";
            this.SelectionToFrontMenu.Size = new System.Drawing.Size(245, 22);
            this.SelectionToFrontMenu.Text = "In den Vordergrund";
            this.SelectionToFrontMenu.ToolTipText = "Verschiebt die ausgewählten Objekte ganz nach vorne.";
            this.SelectionToFrontMenu.Click += new System.EventHandler(this.SelectionToFrontMenu_Click);
            // 
            // SelectionToBackMenu
            // 
            this.SelectionToBackMenu.Image = DvbViewerSkinner.Properties.Resources.SendToBackHS;
            this.SelectionToBackMenu.Name = "SelectionToBackMenu";
            this.SelectionToBackMenu.Size = new System.Drawing.Size(245, 22);
            this.SelectionToBackMenu.Text = "In den Hintergrund";
            this.SelectionToBackMenu.ToolTipText = "Verschiebt die ausgewählten Objekte ganz nach hinten.";
            this.SelectionToBackMenu.Click += new System.EventHandler(this.SelectionToBackMenu_Click);
            // 
            // HelpMenu
            // 
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpDocumentationMenu,
            this.HelpAboutMenu});
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(44, 20);
            this.HelpMenu.Text = "Hilfe";
            // 
            // HelpDocumentationMenu
            // 
            this.HelpDocumentationMenu.Name = "HelpDocumentationMenu";
            this.HelpDocumentationMenu.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpDocumentationMenu.Size = new System.Drawing.Size(184, 22);
            this.HelpDocumentationMenu.Text = "Dokumentation";
            this.HelpDocumentationMenu.Click += new System.EventHandler(this.HelpDocumentationMenu_Click);
            // 
            // HelpAboutMenu
            // 
            this.HelpAboutMenu.Name = "HelpAboutMenu";
            this.HelpAboutMenu.Size = new System.Drawing.Size(184, 22);
            this.HelpAboutMenu.Text = "Info...";
            this.HelpAboutMenu.Click += new System.EventHandler(this.HelpAboutMenu_Click);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.MainStatus);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(924, 656);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(924, 702);
            this.toolStripContainer1.TabIndex = 3;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.MainMenu);
            this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // MainStatus
            // 
            this.MainStatus.Dock = System.Windows.Forms.DockStyle.None;
            this.MainStatus.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.MainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpStatusLabel,
            this.HoveredControlStatus,
            this.SelectedControlStatus});
            this.MainStatus.Location = new System.Drawing.Point(0, 0);
            this.MainStatus.Name = "MainStatus";
            this.MainStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.MainStatus.Size = new System.Drawing.Size(924, 22);
            this.MainStatus.TabIndex = 4;
            this.MainStatus.Text = "statusStrip1";
            // 
            // HelpStatusLabel
            // 
            this.HelpStatusLabel.Image = DvbViewerSkinner.Properties.Resources.Help;
            this.HelpStatusLabel.Name = "HelpStatusLabel";
            this.HelpStatusLabel.Size = new System.Drawing.Size(108, 17);
            this.HelpStatusLabel.Text = "HelpStatusLabel";
            this.HelpStatusLabel.Visible = false;
            this.HelpStatusLabel.VisibleChanged += new System.EventHandler(this.HelpStatusLabel_VisibleChanged);
            // 
            // HoveredControlStatus
            // 
            this.HoveredControlStatus.Margin = new System.Windows.Forms.Padding(0, 3, 16, 2);
            this.HoveredControlStatus.Name = "HoveredControlStatus";
            this.HoveredControlStatus.Size = new System.Drawing.Size(124, 17);
            this.HoveredControlStatus.Text = "HoveredControlStatus";
            // 
            // SelectedControlStatus
            // 
            this.SelectedControlStatus.Name = "SelectedControlStatus";
            this.SelectedControlStatus.Size = new System.Drawing.Size(123, 17);
            this.SelectedControlStatus.Text = "SelectedControlStatus";
            // 
            // VariablesUpdateTimer
            // 
            this.VariablesUpdateTimer.Interval = 500;
            this.VariablesUpdateTimer.Tick += new System.EventHandler(this.VariablesUpdateTimer_Tick);
            // 
            // mouseFilter1
            // 
            this.mouseFilter1.DispatchMouseWheel = true;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(924, 702);
            this.Controls.Add(this.toolStripContainer1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.MainMenu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DvbViewerSkinner";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ToolsToolbar.ResumeLayout(false);
            this.ToolsToolbar.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.borderPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.borderPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ObjectsListToolstrip.ResumeLayout(false);
            this.ObjectsListToolstrip.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.borderPanel3.ResumeLayout(false);
            this.borderPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ObjectPropertiesToolstrip.ResumeLayout(false);
            this.ObjectPropertiesToolstrip.PerformLayout();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.MainStatus.ResumeLayout(false);
            this.MainStatus.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Time from which the about-dialog reminders count. It holds DateTime.MinValue while an
        /// about dialog is open, so OnActivated skips its reminder for any activation during that
        /// time.
        /// </summary>
        private DateTime lastAboutTime;

        /// <summary>
        /// Copies made by the last duplicate command, each mapped to the rectangle of the control
        /// it was copied from. EditDuplicateMenu_Click uses it to repeat the offset the user gave a
        /// copy. It is null before the first duplicate and replaced on every duplicate.
        /// </summary>
        private Dictionary<OsdControl, System.Drawing.Rectangle> lastDuplicatedControls;

        /// <summary>
        /// Page file currently on the canvas, or null while the skin node or nothing is selected.
        /// LoadPage compares against it so that selecting the same page again does nothing.
        /// </summary>
        private SkinFileData page;

        /// <summary>
        /// Maps each loaded SkinFileData to its tree node. Save and template reload iterate it, and
        /// it is used to put the tree selection back when a page change is refused. LoadSkin clears
        /// and refills it.
        /// </summary>
        private Dictionary<SkinFileData, TreeNode> pageNodes = new Dictionary<SkinFileData, TreeNode>();

        /// <summary>
        /// Shadow size for the canvas paint. OsdCanvas_Enter raises it to 16 and OsdCanvas_Leave
        /// restores 12, so the shadow shows whether the canvas has focus.
        /// </summary>
        private int canvasShadowRadius = 12;

        /// <summary>
        /// Maximum alpha passed to GetOpacity. With the boost factor of 2 used in the paint
        /// handler, 128 already reaches the clamp of 255 at distance 0.
        /// </summary>
        private int canvasShadowOpacity = 128;

        private System.Windows.Forms.PropertyGrid ObjectProperties;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.TreeView ProjectTree;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem FileOpenMenu;
        private System.Windows.Forms.ToolStripMenuItem FileSaveMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem FileQuitMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewZoomMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewZoomOriginalMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewZoomHalfMenu;
        private System.Windows.Forms.ToolStrip ToolsToolbar;
        private System.Windows.Forms.ToolStripButton PointToolbutton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label ObjectsListLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label ProjectTreeLabel;
        private System.Windows.Forms.Label ObjectPropertiesLabel;
        private Unclassified.MouseFilter mouseFilter1;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem EditCutMenu;
        private System.Windows.Forms.ToolStripMenuItem EditCopyMenu;
        private System.Windows.Forms.ToolStripMenuItem EditPasteMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem EditDuplicateMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem EditDeleteMenu;
        private System.Windows.Forms.ToolStripMenuItem SelectionMenu;
        private System.Windows.Forms.ToolStripMenuItem SelectionForwardMenu;
        private System.Windows.Forms.ToolStripMenuItem SelectionBackwardMenu;
        private System.Windows.Forms.ToolStripMenuItem SelectionToFrontMenu;
        private System.Windows.Forms.ToolStripMenuItem SelectionToBackMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpAboutMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewPalettesMenu;
        private OsdCanvas OsdCanvas;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem ViewZoomDecreaseMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewZoomIncreaseMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewProjectMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewObjectsMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewPropertiesMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ListView ObjectsList;
        private System.Windows.Forms.ColumnHeader ObjectsListHeader;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip MainStatus;
        private System.Windows.Forms.ToolStripStatusLabel HoveredControlStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton ButtonToolbutton;
        private System.Windows.Forms.ToolStripButton CheckMarkToolbutton;
        private System.Windows.Forms.ToolStripButton ImageToolbutton;
        private System.Windows.Forms.ToolStripButton LabelToolbutton;
        private System.Windows.Forms.ToolStripButton ListBoxToolbutton;
        private System.Windows.Forms.ToolStripButton MenuToolbutton;
        private System.Windows.Forms.ToolStripButton ProgressToolbutton;
        private System.Windows.Forms.ToolStripButton SelectButtonToolbutton;
        private System.Windows.Forms.ToolStripButton SliderToolbutton;
        private System.Windows.Forms.ToolStripButton SpinControlToolbutton;
        private System.Windows.Forms.ToolStripButton TextBoxToolbutton;
        private System.Windows.Forms.ToolStripButton ThumbnailPanelToolbutton;
        private System.Windows.Forms.ToolStripButton ToggleButtonToolbutton;
        private System.Windows.Forms.ToolStripButton VideoWindowToolbutton;
        private System.Windows.Forms.ToolStrip ObjectPropertiesToolstrip;
        private System.Windows.Forms.ToolStripButton PropertiesCategoriesToolbutton;
        private System.Windows.Forms.ToolStripButton PropertiesSortToolbutton;
        private Unclassified.UI.BorderPanel borderPanel1;
        private Unclassified.UI.BorderPanel borderPanel2;
        private System.Windows.Forms.ToolStrip ObjectsListToolstrip;
        private System.Windows.Forms.ToolStripButton ObjectsByTypeToolbutton;
        private System.Windows.Forms.ToolStripButton ObjectsByDescToolbutton;
        private Unclassified.UI.BorderPanel borderPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.ToolStripButton ObjectsByIDToolbutton;
        private System.Windows.Forms.ToolStripButton ObjectsByZOrderToolbutton;
        private System.Windows.Forms.ToolStripMenuItem ViewBackgroundMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewBackgroundLightMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewBackgroundMediumMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewBackgroundDarkMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewColorUpperMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewControlIDsMenu;
        private System.Windows.Forms.ToolStripMenuItem EditUndoMenu;
        private System.Windows.Forms.ToolStripMenuItem EditRedoMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem FileTestMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem ViewNavigationMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewZoomDoubleMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton ObjectsForwardToolbutton;
        private System.Windows.Forms.ToolStripButton ObjectsBackwardToolbutton;
        private System.Windows.Forms.ToolStripButton ObjectsToFrontToolbutton;
        private System.Windows.Forms.ToolStripButton ObjectsToBackToolbutton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ContextCutMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextCopyMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextPasteMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem ContextDuplicateMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem ContextDeleteMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem ContextForwardMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextBackwardMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextToFrontMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextToBackMenu;
        private System.Windows.Forms.ToolStripStatusLabel SelectedControlStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem EditSelectAllMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewTranslatePropertiesMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewBorderMenu;
        private System.Windows.Forms.ToolStripStatusLabel HelpStatusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton IconButtonToolbutton;
        private System.Windows.Forms.ToolStripButton TickProgressToolbutton;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem ViewZoomWidescreenMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewResolveVariablesMenu;
        private System.Windows.Forms.Timer VariablesUpdateTimer;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem ViewVariablesMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpDocumentationMenu;
        private System.Windows.Forms.ToolStripButton NumInputToolbutton;

        #endregion

        #region Constructor & overrides

        /// <summary>
        /// Order matters here. Designer setup, fonts and renderers come first, then the saved
        /// window geometry and view options, and only then windowSettingsLoaded = true. That way
        /// the size, location and splitter events raised while restoring do not write defaults back
        /// over the stored values. A skin path given with the l / load option is opened last, after
        /// the image lists that its tree and list items refer to exist.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();
            base.Icon = Properties.Resources.DvbViewerSkinner;
            // Switches the form to the system message box font. prevFont remembers the result so
            // OnSystemColorsChanged can map from it on the next change.
            Unclassified.UI.UIPreferences.UpdateFont(this, base.Font, SystemFonts.MessageBoxFont);
            this.prevFont = base.Font;
            // One small-caption font is shared by the three palette headers.
            Font font = new Font(SystemFonts.SmallCaptionFont, FontStyle.Regular);
            this.ProjectTreeLabel.Font = font;
            this.ObjectsListLabel.Font = font;
            this.ObjectPropertiesLabel.Font = font;
            this.Text = "Unclassified DvbViewerSkinner " + Application.ProductVersion;
            // Wires each palette to its header. Focus colors the header, a click on the header
            // focuses the palette, and a double click collapses or restores it.
            this.AddSubcaptionEvents(this.ProjectTree, this.ProjectTreeLabel);
            this.AddSubcaptionEvents(this.ObjectsList, this.ObjectsListLabel);
            this.AddSubcaptionEvents(this.ObjectProperties, this.ObjectPropertiesLabel);
            // One professional renderer without background serves the menu bar. One system
            // renderer, with professional-style buttons and no border, is shared by the tool
            // strips and the status bar.
            Unclassified.UI.ToolStripProfessionalRendererEx toolStripProfessionalRendererEx = new Unclassified.UI.ToolStripProfessionalRendererEx();
            toolStripProfessionalRendererEx.ShowBackground = false;
            Unclassified.UI.ToolStripSystemRendererEx toolStripSystemRendererEx = new Unclassified.UI.ToolStripSystemRendererEx();
            toolStripSystemRendererEx.RenderButtonsProfessional = true;
            toolStripSystemRendererEx.ShowBorder = false;
            this.MainMenu.Renderer = toolStripProfessionalRendererEx;
            this.ToolsToolbar.Renderer = toolStripSystemRendererEx;
            this.MainStatus.Renderer = toolStripSystemRendererEx;
            this.ObjectsListToolstrip.Renderer = toolStripSystemRendererEx;
            this.ObjectPropertiesToolstrip.Renderer = toolStripSystemRendererEx;
            // Moves the tooltip texts of the menu items and tool strip items, including nested
            // drop-down items, into the status bar help label.
            this.AddHelpStatusHandler(this.MainMenu.Items);
            this.AddHelpStatusHandler(this.ToolsToolbar.Items);
            this.AddHelpStatusHandler(this.ObjectsListToolstrip.Items);
            this.AddHelpStatusHandler(this.ObjectPropertiesToolstrip.Items);
            this.AddHelpStatusHandler(this.contextMenuStrip1.Items);
            // Starting state with no skin open: nothing to save, canvas hidden, canvas commands
            // disabled and selection commands set for zero selected objects.
            this.FileSaveMenu.Enabled = false;
            this.HoveredControlStatus.Text = "";
            this.SelectedControlStatus.Text = "";
            this.OsdCanvas.Hide();
            this.UpdateCanvasCommands(false);
            this.UpdateUndoCommands();
            this.UpdatePasteCommand();
            this.HoveredControlStatus.Visible = false;
            this.SelectedControlStatus.Visible = false;
            // Starts the about-reminder clock. OnActivated shows the about dialog after 60
            // minutes, and OnFormClosing shows it after 3.
            this.lastAboutTime = DateTime.Now;
            // Settings live in a per-user XML file under the application data folder.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Unclassified\\DvbViewerSkinner\\settings.xml");
            this.settings = new Unclassified.Settings(path);
            // When no value is stored, the window is sized to 80% of the working area and placed
            // 10% in from its left and top. On a 1920×1040 working area that gives 1536×832 at
            // (192, 104). A stored Minimized state is turned into Normal, so a window closed while
            // minimized reopens normally.
            Size size = new Size(this.settings.GetInt("window.width", (int)(Screen.FromControl(this).WorkingArea.Width * 0.8)), this.settings.GetInt("window.height", (int)(Screen.FromControl(this).WorkingArea.Height * 0.8)));
            Point location = new Point(this.settings.GetInt("window.left", (int)(Screen.FromControl(this).WorkingArea.Width * 0.1)), this.settings.GetInt("window.top", (int)(Screen.FromControl(this).WorkingArea.Height * 0.1)));
            FormWindowState formWindowState = (FormWindowState)this.settings.GetInt("window.state", 0);
            if (formWindowState == FormWindowState.Minimized)
            {
                formWindowState = FormWindowState.Normal;
            }
            this.Location = location;
            this.Size = size;
            this.WindowState = formWindowState;
            // The right palette width is measured from the right edge, matching
            // splitContainer2_SplitterMoved, which stores Width minus SplitterDistance. The value
            // is clamped to between 50 and half the container. With splitContainer2 888 wide, a
            // stored 30 becomes 50 and gives a splitter distance of 838, while a stored 600
            // becomes 444. A value of -1 means nothing is stored and keeps the designer layout.
            int rightPaletteWidth = this.settings.GetInt("palettes.right.width", -1);
            if (rightPaletteWidth != -1)
            {
                if (rightPaletteWidth < 50)
                {
                    rightPaletteWidth = 50;
                }
                if (rightPaletteWidth > this.splitContainer2.Width / 2)
                {
                    rightPaletteWidth = this.splitContainer2.Width / 2;
                }
                this.splitContainer2.SplitterDistance = this.splitContainer2.Width - rightPaletteWidth;
            }
            // Zoom is stored as an integer percentage, so 150 becomes a factor of 1.5. Only 50,
            // 100 and 200 tick a preset in the zoom menu; any other value leaves all three
            // unticked.
            this.OsdCanvas.ZoomFactor = this.settings.GetInt("view.zoom", 100) / 100f;
            this.ViewZoomOriginalMenu.Checked = (this.OsdCanvas.ZoomFactor * 100f == 100f);
            this.ViewZoomHalfMenu.Checked = (this.OsdCanvas.ZoomFactor * 100f == 50f);
            this.ViewZoomDoubleMenu.Checked = (this.OsdCanvas.ZoomFactor * 100f == 200f);
            // Each Set call applies the stored option and ticks its menu item. Background level 2
            // is the medium shade, which replaces the Light tick set in the designer.
            this.SetTranslateProperties(this.settings.GetBool("translate-properties", true));
            this.SetColorUpper(this.settings.GetBool("color-uppercase", false));
            this.SetCanvasBackground(this.settings.GetInt("canvas-background", 2));
            this.SetControlBorder(this.settings.GetBool("label-border", false));
            // From here on, geometry, splitter and zoom changes are written to settings.
            this.windowSettingsLoaded = true;
            // Ctrl+PageUp and Ctrl+PageDown are assigned here in code, together with their German
            // display strings.
            this.SelectionToFrontMenu.ShortcutKeys = Keys.Control | Keys.PageUp;
            this.SelectionToBackMenu.ShortcutKeys = Keys.Control | Keys.PageDown;
            this.SelectionToFrontMenu.ShortcutKeyDisplayString = "Strg+Bild auf";
            this.SelectionToBackMenu.ShortcutKeyDisplayString = "Strg+Bild ab";
            this.UpdateSelectionCommands(0);
            // Shrinks the tool column to exactly the width of the vertical tool strip.
            this.splitContainer1.SplitterDistance = this.ToolsToolbar.Width;
            // Delayed calls for the canvas property-change events. Those handlers only call Reset
            // on these instead of refreshing the grid or rebuilding the object list directly. The
            // list rebuild is passed false, so check states are kept.
            this.refreshPropertiesDc = DelayedCall.Create(new DelayedCall.Callback(this.ObjectProperties.Refresh), 5);
            this.fillObjectsDc = DelayedCall<bool>.Create(new DelayedCall<bool>.Callback(this.FillObjectsList), false, 5);
            // Image keys for the file tree. LoadSkin chooses a node's icon from exactly these
            // keys.
            System.Windows.Forms.ImageList imageList = new System.Windows.Forms.ImageList();
            imageList.Images.Add("skin", Properties.Resources.leder_16);
            imageList.Images.Add("references", Properties.Resources.references);
            imageList.Images.Add("page", Properties.Resources.Control_Form);
            imageList.Images.Add("popup", Properties.Resources.Popup);
            imageList.Images.Add("overlay", Properties.Resources.overlay);
            imageList.Images.Add("unknown", Properties.Resources.questionmark);
            this.ProjectTree.ImageList = imageList;
            // Image keys for the object list. FillObjectsList picks one per control type, with
            // "control" as the fallback.
            imageList = new System.Windows.Forms.ImageList();
            imageList.Images.Add("button", Properties.Resources.Control_Button);
            imageList.Images.Add("checkmark", Properties.Resources.Control_Checkbox);
            imageList.Images.Add("control", Properties.Resources.VSProject_control);
            imageList.Images.Add("iconbutton", Properties.Resources.IconButton);
            imageList.Images.Add("image", Properties.Resources.Control_PictureBox);
            imageList.Images.Add("label", Properties.Resources.Control_Label);
            imageList.Images.Add("listbox", Properties.Resources.Control_ListBox);
            imageList.Images.Add("menu", Properties.Resources.Control_MainMenu);
            imageList.Images.Add("progress", Properties.Resources.Control_ProgressBar);
            imageList.Images.Add("selectbutton", Properties.Resources.SelectButton);
            imageList.Images.Add("slider", Properties.Resources.Control_TrackBar);
            imageList.Images.Add("spincontrol", Properties.Resources.Control_NumericUpDown);
            imageList.Images.Add("textbox", Properties.Resources.Control_TextBox);
            imageList.Images.Add("thumbnailpanel", Properties.Resources.ThumbnailViewHS);
            imageList.Images.Add("togglebutton", Properties.Resources.ToggleButton);
            imageList.Images.Add("videowindow", Properties.Resources.video_television);
            this.ObjectsList.SmallImageList = imageList;
            // Opens a skin named on the command line. LoadSkin runs inside the constructor, before
            // the form is shown.
            Unclassified.CommandLineParser myCLP = new Unclassified.CommandLineParser();
            myCLP.AddKnownOption("l", "load", true);
            if (myCLP.IsOptionSet("l"))
            {
                this.LoadSkin(myCLP.GetOptionValue("l"));
            }
        }

        /// <summary>
        /// Font the form had after the last font update; it is the source font for the next
        /// UpdateFormFont call.
        /// </summary>
        private Font prevFont;

        /// <summary>
        /// A system colors change is also taken as the moment to reapply the system message box
        /// font, mapping the controls from the previous font to the current one.
        /// </summary>
        protected override void OnSystemColorsChanged(EventArgs e)
        {
            base.OnSystemColorsChanged(e);
            Unclassified.UI.UIPreferences.UpdateFormFont(this, this.prevFont, SystemFonts.MessageBoxFont);
            this.prevFont = base.Font;
        }

        /// <summary>
        /// Width and height are stored only in the Normal state, so maximizing does not overwrite
        /// the restore size. The window state itself is stored on every size change.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.windowSettingsLoaded)
            {
                if (base.WindowState == FormWindowState.Normal)
                {
                    this.settings.Set("window.width", Width);
                    this.settings.Set("window.height", Height);
                }
                this.settings.Set("window.state", (int)base.WindowState);
            }
        }

        /// <summary>
        /// When unsaved changes exist, asks whether to save them. Yes saves, No goes on without
        /// saving. Returns false when the user cancels or the save left the flag set, so the
        /// caller keeps the current skin.
        /// </summary>
        private bool AskSaveChanges()
        {
            // Unsaved state is read from FileSaveMenu.Enabled. The modification handlers set it,
            // and FileSaveMenu_Click clears it at its end.
            if (this.FileSaveMenu.Enabled)
            {
                DialogResult dialogResult = MessageBox.Show("Möchten Sie die Änderungen speichern?", "Speichern", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Cancel)
                {
                    return false;
                }
                if (dialogResult == DialogResult.Yes)
                {
                    this.FileSaveMenu_Click(null, null);
                    return !this.FileSaveMenu.Enabled;
                }
            }
            return true;
        }

        /// <summary>
        /// Unsaved changes are offered for saving first; Cancel, or a save that left the flag set,
        /// keeps the window open. The settings object is disposed only when the close really goes
        /// ahead.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!this.AskSaveChanges())
            {
                e.Cancel = true;
            }
            if (!e.Cancel)
            {
                this.settings.Dispose();
                // On a close that goes ahead, the about dialog is shown once more, with its delay,
                // if the last one was more than three minutes ago. A session shorter than three
                // minutes since startup, or since the last about dialog, closes without it.
                if (DateTime.Now > this.lastAboutTime.AddMinutes(3.0))
                {
                    AboutForm aboutForm = new AboutForm();
                    aboutForm.SetDelay();
                    aboutForm.ShowDialog();
                }
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                // Errors while closing the DVBViewer connection are swallowed, so they cannot
                // interrupt a shutdown that has already been accepted.
                DvbViewerConnection.Close();
            }
            catch
            {
            }
            base.OnFormClosed(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            // Hourly about reminder on activation. lastAboutTime is set to MinValue before the
            // modal dialog opens, which makes this check false for any activation while it is up.
            // It is restarted afterwards, so the next reminder comes 60 minutes after the dialog
            // closes.
            if (this.lastAboutTime != DateTime.MinValue && DateTime.Now > this.lastAboutTime.AddMinutes(60.0))
            {
                this.lastAboutTime = DateTime.MinValue;
                AboutForm aboutForm = new AboutForm();
                aboutForm.SetDelay();
                aboutForm.ShowDialog();
                this.lastAboutTime = DateTime.Now;
            }
            base.OnActivated(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Location is stored only in the Normal state, matching OnSizeChanged, so a maximized
            // window keeps its restore position.
            if (this.windowSettingsLoaded && base.WindowState == FormWindowState.Normal)
            {
                this.settings.Set("window.left", Left);
                this.settings.Set("window.top", Top);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The update check runs silently once the window is first shown.
            Unclassified.UpdateCheck.SilentCheck("http://beta.example/projekte/dvbviewerskinner/update.xml");
        }

        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (this.windowSettingsLoaded)
            {
                // Stores the right palette width measured from the right edge, the same form the
                // constructor reads back.
                this.settings.Set("palettes.right.width", this.splitContainer2.Width - this.splitContainer2.SplitterDistance);
            }
        }

        #endregion

        #region Event handlers and helpers

        /// <summary>
        /// Turns a header label into a title bar for its palette. The header is highlighted while
        /// the palette has focus, and a click on it focuses the palette. A double click hides or
        /// shows the palette and resizes the enclosing SplitContainer panel, either to just the
        /// header or to a share of its height. Finally the panel's minimum size is set to the
        /// header height plus 2, so dragging the splitter can shrink a palette down to its header
        /// but not past it.
        /// </summary>
        private void AddSubcaptionEvents(Control trigger, Control caption)
        {
            trigger.Enter += delegate(object sender, EventArgs e)
            {
                caption.BackColor = SystemColors.ActiveCaption;
                caption.ForeColor = SystemColors.ActiveCaptionText;
            };
            trigger.Leave += delegate(object sender, EventArgs e)
            {
                caption.BackColor = SystemColors.InactiveCaption;
                caption.ForeColor = SystemColors.InactiveCaptionText;
            };
            caption.Click += delegate(object sender, EventArgs e)
            {
                trigger.Focus();
            };
            caption.DoubleClick += delegate(object sender, EventArgs e)
            {
                // Toggles the palette first. The rest finds the nearest SplitterPanel among the
                // header's ancestors and sizes it to the new state.
                trigger.Visible = !trigger.Visible;
                Control control = caption.Parent;
                while (!(control is SplitterPanel) && control != null)
                {
                    control = control.Parent;
                }
                SplitterPanel sp = control as SplitterPanel;
                if (sp != null)
                {
                    SplitContainer splitContainer = (SplitContainer)sp.Parent;
                    // Restoring gives the panel a fixed share of the container height: 25% for the
                    // file tree and 40% for the objects and properties palettes. On a 656-high
                    // container the tree's splitter distance becomes 164. FixedPanel.None lets
                    // both panels scale again when the window resizes.
                    if (trigger.Visible)
                    {
                        if (caption == this.ProjectTreeLabel)
                        {
                            splitContainer.SplitterDistance = (int)(splitContainer.Height * 0.25);
                        }
                        else if (caption == this.ObjectsListLabel)
                        {
                            splitContainer.SplitterDistance = (int)(splitContainer.Height * 0.4);
                        }
                        else if (caption == this.ObjectPropertiesLabel)
                        {
                            splitContainer.SplitterDistance = (int)(splitContainer.Height * 0.4);
                        }
                        else
                        {
                            splitContainer.SplitterDistance = splitContainer.Height / 2;
                        }
                        splitContainer.FixedPanel = FixedPanel.None;
                        trigger.Focus();
                        return;
                    }
                    // Collapsing shrinks the panel holding the header to the header height plus 2,
                    // from the top when it is Panel1 and from the bottom when it is Panel2. The
                    // panel is then fixed so window resizes keep that size. With a 16-high header
                    // in Panel2 of a 479-high container, the distance becomes 461. The header
                    // returns to inactive colors, since the hidden palette can no longer hold
                    // focus.
                    if (sp == splitContainer.Panel1)
                    {
                        splitContainer.SplitterDistance = caption.Height + 2;
                        splitContainer.FixedPanel = FixedPanel.Panel1;
                    }
                    else
                    {
                        splitContainer.SplitterDistance = splitContainer.Height - (caption.Height + 2);
                        splitContainer.FixedPanel = FixedPanel.Panel2;
                    }
                    caption.BackColor = SystemColors.InactiveCaption;
                    caption.ForeColor = SystemColors.InactiveCaptionText;
                }
            };
            // The same ancestor search as in the double-click handler, run once when the events
            // are wired.
            Control parent = caption.Parent;
            while (!(parent is SplitterPanel) && parent != null)
            {
                parent = parent.Parent;
            }
            SplitterPanel sized = parent as SplitterPanel;
            if (sized != null)
            {
                SplitContainer sizedContainer = (SplitContainer)sized.Parent;
                if (sized == sizedContainer.Panel1)
                {
                    sizedContainer.Panel1MinSize = caption.Height + 2;
                }
                else
                {
                    sizedContainer.Panel2MinSize = caption.Height + 2;
                }
            }
        }

        /// <summary>
        /// Mirrors a canvas selection into the property grid, the object list and the status bar.
        /// With nothing selected, the grid falls back to the tree node's object, which is the page
        /// or the skin. updatingObjectsList is set around the list changes, so
        /// ObjectsList_ItemSelectionChanged does not push the selection back to the canvas.
        /// </summary>
        private void OsdCanvas_SelectionChanged(object sender, EventArgs e)
        {
            OsdControl[] selection = this.OsdCanvas.SelectedOsdControlsArray;
            this.ObjectProperties.SelectedObjects = selection;
            if (selection.Length == 0)
            {
                TreeNode selectedNode = this.ProjectTree.SelectedNode;
                if (selectedNode != null)
                {
                    this.ObjectProperties.SelectedObject = selectedNode.Tag;
                }
            }
            this.updatingObjectsList = true;
            // First, list items whose control is no longer selected are deselected. Then the items
            // of newly selected controls are selected, and each inner search stops at the first
            // item tagged with that control.
            foreach (ListViewItem listViewItem in this.ObjectsList.SelectedItems)
            {
                if (!this.OsdCanvas.SelectedOsdControls.Contains(listViewItem.Tag as OsdControl))
                {
                    listViewItem.Selected = false;
                }
            }
            foreach (OsdControl item in this.OsdCanvas.SelectedOsdControls)
            {
                foreach (ListViewItem listViewItem in this.ObjectsList.Items)
                {
                    if (listViewItem.Tag == item)
                    {
                        if (listViewItem.Selected)
                        {
                            break;
                        }
                        listViewItem.Selected = true;
                        break;
                    }
                }
            }
            // The first selected item gets focus and is scrolled into view.
            if (this.ObjectsList.SelectedItems.Count > 0)
            {
                this.ObjectsList.SelectedItems[0].Focused = true;
                this.ObjectsList.EnsureVisible(this.ObjectsList.SelectedItems[0].Index);
            }
            this.updatingObjectsList = false;
            // Status text reads one object, several with the count, or is hidden for none. The
            // count also drives the selection commands.
            int count = this.OsdCanvas.SelectedOsdControls.Count;
            if (count == 1)
            {
                this.SelectedControlStatus.Text = "Ein Objekt ausgewählt";
                this.SelectedControlStatus.Visible = true;
            }
            else if (count > 1)
            {
                this.SelectedControlStatus.Text = count + " Objekte ausgewählt";
                this.SelectedControlStatus.Visible = true;
            }
            else
            {
                this.SelectedControlStatus.Text = "";
                this.SelectedControlStatus.Visible = false;
            }
            this.UpdateSelectionCommands(count);
        }

        private void UpdatePasteCommand()
        {
            this.EditPasteMenu.Enabled = false;
            this.ContextPasteMenu.Enabled = false;
        }

        private void UpdateUndoCommands()
        {
            this.EditUndoMenu.Enabled = false;
            this.EditRedoMenu.Enabled = false;
        }

        /// <summary>
        /// Commands that need a page on the canvas, including the whole tool strip, follow canvas
        /// visibility.
        /// </summary>
        private void UpdateCanvasCommands(bool visible)
        {
            this.EditSelectAllMenu.Enabled = visible;
            this.ViewZoomMenu.Enabled = visible;
            this.ViewBackgroundMenu.Enabled = visible;
            this.ViewControlIDsMenu.Enabled = visible;
            this.ViewNavigationMenu.Enabled = visible;
            this.ToolsToolbar.Enabled = visible;
        }

        /// <summary>
        /// Enables the duplicate, delete and z-order commands in the Edit and Selection menus, the
        /// context menu and the object list tool strip when at least one object is selected.
        /// </summary>
        private void UpdateSelectionCommands(int selCount)
        {
            this.EditCutMenu.Enabled = (selCount > 0);
            this.EditCopyMenu.Enabled = (selCount > 0);
            this.EditDuplicateMenu.Enabled = (selCount > 0);
            this.EditDeleteMenu.Enabled = (selCount > 0);
            this.SelectionForwardMenu.Enabled = (selCount > 0);
            this.SelectionBackwardMenu.Enabled = (selCount > 0);
            this.SelectionToFrontMenu.Enabled = (selCount > 0);
            this.SelectionToBackMenu.Enabled = (selCount > 0);
            this.ContextCutMenu.Enabled = (selCount > 0);
            this.ContextCopyMenu.Enabled = (selCount > 0);
            this.ContextDuplicateMenu.Enabled = (selCount > 0);
            this.ContextDeleteMenu.Enabled = (selCount > 0);
            this.ContextForwardMenu.Enabled = (selCount > 0);
            this.ContextBackwardMenu.Enabled = (selCount > 0);
            this.ContextToFrontMenu.Enabled = (selCount > 0);
            this.ContextToBackMenu.Enabled = (selCount > 0);
            this.ObjectsForwardToolbutton.Enabled = (selCount > 0);
            this.ObjectsBackwardToolbutton.Enabled = (selCount > 0);
            this.ObjectsToFrontToolbutton.Enabled = (selCount > 0);
            this.ObjectsToBackToolbutton.Enabled = (selCount > 0);
            this.EditCutMenu.Enabled = false;
            this.EditCopyMenu.Enabled = false;
            this.ContextCutMenu.Enabled = false;
            this.ContextCopyMenu.Enabled = false;
        }

        /// <summary>
        /// Property edits reach the grid through the delayed refresh rather than an immediate
        /// Refresh.
        /// </summary>
        private void OsdCanvas_ObjectPropertyChanged(object sender, EventArgs e)
        {
            this.refreshPropertiesDc.Reset();
        }

        /// <summary>
        /// The second property-change event rebuilds the object list through its delayed call,
        /// keeping check states.
        /// </summary>
        private void OsdCanvas_ObjectPropertyChanged2(object sender, EventArgs e)
        {
            this.fillObjectsDc.Reset();
        }

        /// <summary>
        /// Animation step. value is the zoom in percent, and the canvas size is derived from the
        /// skin size. For example, 720×576 at 150 gives 1080×864, the width stretched by 4/3 with
        /// widescreen simulation.
        /// </summary>
        private void ZoomAnimation_Callback(object target, int value)
        {
            this.OsdCanvas.ZoomFactor = value / 100f;
            this.OsdCanvas.Width = (int)Math.Round(this.skinData.Size.Width * this.OsdCanvas.ZoomFactor * (this.OsdCanvas.WidescreenSimulation ? 1.3333334f : 1f));
            // value / 100 equals the ZoomFactor just set, so width and height use the same factor.
            // The parent is invalidated so the shadow painted around the canvas follows the new
            // size.
            this.OsdCanvas.Height = (int)Math.Round((double)this.skinData.Size.Height * value / 100.0);
            this.OsdCanvas.Parent.Invalidate();
        }

        /// <summary>
        /// Zoom presets animate from the current percentage by the difference to the target. From a
        /// factor of 1.5 the change is 100 × (1 − 1.5) = −50, passed with a start of 150 to an
        /// Animation that runs ZoomAnimation_Callback. A zero difference skips the animation. The
        /// menu ticks and the stored setting change at once.
        /// </summary>
        private void ViewZoomOriginalMenu_Click(object sender, EventArgs e)
        {
            int zoomChange = (int)Math.Round(100f * (1f - this.OsdCanvas.ZoomFactor));
            if (zoomChange != 0)
            {
                new Unclassified.UI.Animation(Unclassified.UI.AnimationTypes.Callback, null, zoomChange, null, 200, new Unclassified.UI.AnimationCallback(this.ZoomAnimation_Callback), (int)Math.Round(this.OsdCanvas.ZoomFactor * 100f));
            }
            this.ViewZoomOriginalMenu.Checked = true;
            this.ViewZoomHalfMenu.Checked = false;
            this.ViewZoomDoubleMenu.Checked = false;
            if (this.windowSettingsLoaded)
            {
                this.settings.Set("view.zoom", 100);
            }
        }

        /// <summary>
        /// Same scheme with a target of 50%: from 100% the change is −50.
        /// </summary>
        private void ViewZoomHalfMenu_Click(object sender, EventArgs e)
        {
            int zoomChange = (int)Math.Round(100f * (0.5f - this.OsdCanvas.ZoomFactor));
            if (zoomChange != 0)
            {
                new Unclassified.UI.Animation(Unclassified.UI.AnimationTypes.Callback, null, zoomChange, null, 200, new Unclassified.UI.AnimationCallback(this.ZoomAnimation_Callback), (int)Math.Round(this.OsdCanvas.ZoomFactor * 100f));
            }
            this.ViewZoomOriginalMenu.Checked = false;
            this.ViewZoomHalfMenu.Checked = true;
            this.ViewZoomDoubleMenu.Checked = false;
            if (this.windowSettingsLoaded)
            {
                this.settings.Set("view.zoom", 50);
            }
        }

        /// <summary>
        /// Target 200%: from 50% the change is +150.
        /// </summary>
        private void ViewZoomDoubleMenu_Click(object sender, EventArgs e)
        {
            int zoomChange = (int)Math.Round(100f * (2f - this.OsdCanvas.ZoomFactor));
            if (zoomChange != 0)
            {
                new Unclassified.UI.Animation(Unclassified.UI.AnimationTypes.Callback, null, zoomChange, null, 200, new Unclassified.UI.AnimationCallback(this.ZoomAnimation_Callback), (int)Math.Round(this.OsdCanvas.ZoomFactor * 100f));
            }
            this.ViewZoomOriginalMenu.Checked = false;
            this.ViewZoomHalfMenu.Checked = false;
            this.ViewZoomDoubleMenu.Checked = true;
            if (this.windowSettingsLoaded)
            {
                this.settings.Set("view.zoom", 200);
            }
        }

        /// <summary>
        /// Zoom steps by 10 percentage points. The step, and with it the stored setting, is skipped
        /// once the zoom is at or below 20 percent.
        /// </summary>
        private void ViewZoomDecreaseMenu_Click(object sender, EventArgs e)
        {
            int zoomStep = -10;
            // Preset ticks are computed from the target percentage. From 110%, the target is 100,
            // which ticks Originalgröße.
            this.ViewZoomOriginalMenu.Checked = ((int)Math.Round(this.OsdCanvas.ZoomFactor * 100f) + zoomStep == 100);
            this.ViewZoomHalfMenu.Checked = ((int)Math.Round(this.OsdCanvas.ZoomFactor * 100f) + zoomStep == 50);
            this.ViewZoomDoubleMenu.Checked = ((int)Math.Round(this.OsdCanvas.ZoomFactor * 100f) + zoomStep == 200);
            if (this.OsdCanvas.ZoomFactor > 0.2f)
            {
                new Unclassified.UI.Animation(Unclassified.UI.AnimationTypes.Callback, null, zoomStep, null, 100, new Unclassified.UI.AnimationCallback(this.ZoomAnimation_Callback), (int)Math.Round(this.OsdCanvas.ZoomFactor * 100f));
                if (this.windowSettingsLoaded)
                {
                    this.settings.Set("view.zoom", (int)Math.Round(this.OsdCanvas.ZoomFactor * 100f) + zoomStep);
                }
            }
        }

        private void ViewZoomIncreaseMenu_Click(object sender, EventArgs e)
        {
            int zoomStep = 10;
            this.ViewZoomOriginalMenu.Checked = ((int)Math.Round(this.OsdCanvas.ZoomFactor * 100f) + zoomStep == 100);
            this.ViewZoomHalfMenu.Checked = ((int)Math.Round(this.OsdCanvas.ZoomFactor * 100f) + zoomStep == 50);
            this.ViewZoomDoubleMenu.Checked = ((int)Math.Round(this.OsdCanvas.ZoomFactor * 100f) + zoomStep == 200);
            // Mirrors the decrease with a step of +10 and an upper limit. The step runs only while
            // the factor is below 3, so the last step starts below 300%. The stored value is the
            // current percentage plus the step.
            if (this.OsdCanvas.ZoomFactor < 3f)
            {
                new Unclassified.UI.Animation(Unclassified.UI.AnimationTypes.Callback, null, zoomStep, null, 100, new Unclassified.UI.AnimationCallback(this.ZoomAnimation_Callback), (int)Math.Round(this.OsdCanvas.ZoomFactor * 100f));
                if (this.windowSettingsLoaded)
                {
                    this.settings.Set("view.zoom", (int)Math.Round(this.OsdCanvas.ZoomFactor * 100f) + zoomStep);
                }
            }
        }

        private void ViewPalettesMenu_Click(object sender, EventArgs e)
        {
            // The palettes toggle as a pair, the tool column and the right panel. The tick is set
            // only when both are shown.
            this.splitContainer1.Panel1Collapsed = !this.splitContainer1.Panel1Collapsed;
            this.splitContainer2.Panel2Collapsed = !this.splitContainer2.Panel2Collapsed;
            this.ViewPalettesMenu.Checked = (!this.splitContainer1.Panel1Collapsed && !this.splitContainer2.Panel2Collapsed);
        }

        /// <summary>
        /// Each palette command reopens both palette areas before focusing its palette, so it also
        /// works after the palettes were hidden.
        /// </summary>
        private void ViewProjectMenu_Click(object sender, EventArgs e)
        {
            this.splitContainer1.Panel1Collapsed = false;
            this.splitContainer2.Panel2Collapsed = false;
            this.ProjectTree.Focus();
        }

        private void ViewObjectsMenu_Click(object sender, EventArgs e)
        {
            this.splitContainer1.Panel1Collapsed = false;
            this.splitContainer2.Panel2Collapsed = false;
            this.ObjectsList.Focus();
        }

        private void ViewPropertiesMenu_Click(object sender, EventArgs e)
        {
            this.splitContainer1.Panel1Collapsed = false;
            this.splitContainer2.Panel2Collapsed = false;
            this.ObjectProperties.Focus();
        }

        private void FileOpenMenu_Click(object sender, EventArgs e)
        {
            // Unsaved changes are offered for saving first, as when the window closes.
            if (!this.AskSaveChanges())
            {
                return;
            }
            // Browsing starts in the OSDSkins folder beside the DVBViewer executable.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "Wählen Sie das Verzeichnis aus, in dem das zu öffnende OSD-Skin gespeichert ist.";
            folderBrowserDialog.SelectedPath = Path.Combine(Path.GetDirectoryName(Common.GetDvbViewerPath()), "OSDSkins");
            folderBrowserDialog.ShowNewFolderButton = false;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.LoadSkin(folderBrowserDialog.SelectedPath);
            }
            folderBrowserDialog.Dispose();
        }

        /// <summary>
        /// Replaces the open skin with the one in path. It clears the tree, map and canvas, reads
        /// index.xml into a new SkinData and registers fonts from font.xml. It then loads
        /// references.xml into the per-type default controls, collects references.xml and the other
        /// page files, and loads them sorted into tree nodes under the skin node. A font error can
        /// end the load early, leaving skinData null and the tree empty.
        /// </summary>
        private void LoadSkin(string path)
        {
            this.UpdateSelectionCommands(0);
            this.ProjectTree.Nodes.Clear();
            this.pageNodes.Clear();
            this.OsdCanvas.ResetControls(new OsdControl[0]);
            this.OsdCanvas.Hide();
            this.ViewZoomWidescreenMenu.Checked = false;
            this.skinData = new SkinData(path);
            string imagesPath = Path.Combine(path, "Images");
            List<SkinFileData> pages = new List<SkinFileData>();
            XmlDocument indexDocument = new XmlDocument();
            Common.ReadXmlFile(indexDocument, Path.Combine(path, "index.xml"));
            this.skinData = new SkinData(path);
            // Each index.xml value is read by element name with a fallback value passed in.
            this.skinData.Name = Common.GetXmlString(indexDocument.DocumentElement, "skinname", "Unbenanntes Skin");
            this.skinData.Version = Common.GetXmlString(indexDocument.DocumentElement, "version", "");
            this.skinData.Format = Common.GetXmlString(indexDocument.DocumentElement, "norm", "");
            this.skinData.Author = Common.GetXmlString(indexDocument.DocumentElement, "author", "");
            this.skinData.Copyright = Common.GetXmlString(indexDocument.DocumentElement, "copyright", "");
            this.skinData.Size = new Size(Common.GetXmlInt(indexDocument.DocumentElement, "sizex", 0), Common.GetXmlInt(indexDocument.DocumentElement, "sizey", 0));
            // Edits to the skin-wide data mark the root node and enable saving.
            this.skinData.PropertyChanged += new PropertyChangedEventHandler(this.SkinData_PropertyChanged);
            // Fonts are held in a shared table in Common. Clearing it first keeps fonts of a
            // previously opened skin out.
            Common.ClearFonts();
            XmlDocument fontDocument = new XmlDocument();
            Common.ReadXmlFile(fontDocument, Path.Combine(path, "font.xml"));
            foreach (XmlNode node in fontDocument.SelectNodes("/fonts/font"))
            {
                string name = node.SelectSingleNode("name").InnerText;
                string filename = node.SelectSingleNode("filename").InnerText;
                // height and style are parsed as integers; name is the key the font is registered
                // under.
                int height = int.Parse(node.SelectSingleNode("height").InnerText);
                int style = int.Parse(node.SelectSingleNode("style").InnerText);
                // AddFont reports a definition it cannot take with ArgumentException, and the
                // message names a duplicate definition as a likely cause. Abort and Retry both
                // stop the load, with skinData null and the font table cleared; Retry only adds a
                // notice that it is not supported. Ignore skips this font and continues.
                try
                {
                    Common.AddFont(name, new OsdFont(filename, height, style));
                }
                catch (ArgumentException)
                {
                    switch (MessageBox.Show("Die Definition der Schriftart \"" + name + "\" kann nicht verarbeitet werden. Möglicherweise ist sie mehrmals definiert. Prüfen Sie die Datei font.xml. Wählen Sie Abbrechen oder Ignorieren, um das Laden zu beenden oder fortzusetzen.", "Fehler", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Exclamation))
                    {
                        case DialogResult.Abort:
                            this.skinData = null;
                            Common.ClearFonts();
                            return;
                        case DialogResult.Retry:
                            this.skinData = null;
                            Common.ClearFonts();
                            MessageBox.Show("Diese Auswahl wird nicht unterstützt. Das Laden wird abgebrochen.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        case DialogResult.Ignore:
                            break;
                    }
                }
            }
            XmlDocument referencesDocument = new XmlDocument();
            Common.ReadXmlFile(referencesDocument, Path.Combine(path, "references.xml"));
            // Each control in references.xml is built only to learn its type. The node is then
            // loaded, with the template flag true and the Images folder as base path, into that
            // type's static default instance. A null result skips the node without a message. Any
            // exception, an unknown type included, shows a warning and skips the node.
            foreach (XmlNode node in referencesDocument.SelectNodes("/controls/control"))
            {
                try
                {
                    OsdControl osdControl = Common.ControlFromXml((XmlElement)node, imagesPath);
                    if (osdControl != null)
                    {
                        if (osdControl is OsdButton)
                        {
                            OsdButton.DefaultButton.BasePath = imagesPath;
                            OsdButton.DefaultButton.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdCheckMark)
                        {
                            OsdCheckMark.DefaultCheckMark.BasePath = imagesPath;
                            OsdCheckMark.DefaultCheckMark.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdIconButton)
                        {
                            OsdIconButton.DefaultIconButton.BasePath = imagesPath;
                            OsdIconButton.DefaultIconButton.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdImage)
                        {
                            OsdImage.DefaultImage.BasePath = imagesPath;
                            OsdImage.DefaultImage.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdLabel)
                        {
                            OsdLabel.DefaultLabel.BasePath = imagesPath;
                            OsdLabel.DefaultLabel.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdListBox)
                        {
                            OsdListBox.DefaultListBox.BasePath = imagesPath;
                            OsdListBox.DefaultListBox.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdMenu)
                        {
                            OsdMenu.DefaultMenu.BasePath = imagesPath;
                            OsdMenu.DefaultMenu.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdNumInput)
                        {
                            OsdNumInput.DefaultNumInput.BasePath = imagesPath;
                            OsdNumInput.DefaultNumInput.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdProgress)
                        {
                            OsdProgress.DefaultProgress.BasePath = imagesPath;
                            OsdProgress.DefaultProgress.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdSelectButton)
                        {
                            OsdSelectButton.DefaultSelectButton.BasePath = imagesPath;
                            OsdSelectButton.DefaultSelectButton.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdSlider)
                        {
                            OsdSlider.DefaultSlider.BasePath = imagesPath;
                            OsdSlider.DefaultSlider.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdSpinControl)
                        {
                            OsdSpinControl.DefaultSpinControl.BasePath = imagesPath;
                            OsdSpinControl.DefaultSpinControl.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdTextBox)
                        {
                            OsdTextBox.DefaultTextBox.BasePath = imagesPath;
                            OsdTextBox.DefaultTextBox.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdThumbnailPanel)
                        {
                            OsdThumbnailPanel.DefaultThumbnailPanel.BasePath = imagesPath;
                            OsdThumbnailPanel.DefaultThumbnailPanel.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdTickProgress)
                        {
                            OsdTickProgress.DefaultTickProgress.BasePath = imagesPath;
                            OsdTickProgress.DefaultTickProgress.LoadFromXml((XmlElement)node, true);
                        }
                        else if (osdControl is OsdToggleButton)
                        {
                            OsdToggleButton.DefaultToggleButton.BasePath = imagesPath;
                            OsdToggleButton.DefaultToggleButton.LoadFromXml((XmlElement)node, true);
                        }
                    }
                }
                catch
                {
                    string type = Common.GetXmlString((XmlElement)node, "type", "");
                    MessageBox.Show("Die Vorlagenseite (references.xml) enthält einen nicht unterstützten Objekttyp (" + type + "). Dieses Objekt wird nicht geladen. Die Darstellung der Skin-Seiten kann daher fehlerhaft sein. Die Vorlagenseite sollte nicht gespeichert werden, um Datenverlust zu vermeiden.", "Nicht unterstützter Objekttyp", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    continue;
                }
            }
            // references.xml is added first and explicitly. The directory scan skips it, together
            // with font, index and tvwindow, compared in lower case, so every other .xml file
            // counts as a page.
            pages.Add(new SkinFileData(Path.Combine(path, "references.xml")));
            foreach (string fileName in Directory.GetFiles(path))
            {
                if (Path.GetExtension(fileName).ToLower() == ".xml")
                {
                    string baseName = Path.GetFileNameWithoutExtension(fileName).ToLower();
                    if (baseName == "font" || baseName == "index" || baseName == "references" || baseName == "tvwindow")
                    {
                        continue;
                    }
                    pages.Add(new SkinFileData(fileName));
                }
            }
            // The references file comes first, then the pages by display name; see
            // CompareSkinFileData.
            pages.Sort(new Comparison<SkinFileData>(this.CompareSkinFileData));
            TreeNode skinNode = new TreeNode();
            skinNode.Tag = this.skinData;
            skinNode.Text = this.skinData.Name;
            skinNode.ImageKey = "skin";
            skinNode.SelectedImageKey = skinNode.ImageKey;
            this.ProjectTree.Nodes.Add(skinNode);
            // Each page is loaded here. The icon key is overwritten in order, so the last matching
            // rule wins. A display name starting with "(" beats references, references beats
            // overlay, overlay beats popup, and popup beats the plain page icon.
            foreach (SkinFileData pageData in pages)
            {
                pageData.Load();
                TreeNode pageNode = new TreeNode();
                pageNode.Tag = pageData;
                pageNode.Text = pageData.DisplayName;
                pageNode.ImageKey = "page";
                if (pageData.IsPopUp)
                {
                    pageNode.ImageKey = "popup";
                }
                if (pageData.IsOverlay)
                {
                    pageNode.ImageKey = "overlay";
                }
                if (pageData.IsReferences)
                {
                    pageNode.ImageKey = "references";
                }
                if (pageData.DisplayName.StartsWith("("))
                {
                    pageNode.ImageKey = "unknown";
                }
                pageNode.SelectedImageKey = pageNode.ImageKey;
                skinNode.Nodes.Add(pageNode);
                // Each page is registered in pageNodes and subscribed for Modified and
                // PropertyChanged. Those events mark its node and enable saving.
                this.pageNodes.Add(pageData, pageNode);
                pageData.Modified += new EventHandler(this.SkinFileData_Modified);
                pageData.PropertyChanged += new PropertyChangedEventHandler(this.SkinFileData_PropertyChanged);
            }
            skinNode.Expand();
            // Selecting the skin node raises AfterSelect, which clears the canvas through
            // LoadPage(null) and shows the skin in the grid.
            this.ProjectTree.SelectedNode = skinNode;
            this.ProjectTree.Focus();
            this.OsdCanvas.Size = this.skinData.Size;
            this.OsdCanvas.Parent.Invalidate();
            // A freshly loaded skin starts with saving disabled. The static copy makes this skin
            // available through StaticSkinData.
            this.FileSaveMenu.Enabled = false;
            MainForm.staticSkinData = this.skinData;
        }

        /// <summary>
        /// Uses the page's dynamic background, falls back to its default background when loading
        /// that throws, and uses no image when both fail. The previous canvas image is disposed
        /// before it is replaced.
        /// </summary>
        private void UpdateCanvasBackground()
        {
            Image image;
            try
            {
                image = Common.LoadImage(this.page.DynamicBackgroundPath);
            }
            catch
            {
                try
                {
                    image = Common.LoadImage(this.page.DefaultBackgroundPath);
                }
                catch
                {
                    image = null;
                }
            }
            if (this.OsdCanvas.BackgroundImage != null)
            {
                this.OsdCanvas.BackgroundImage.Dispose();
            }
            this.OsdCanvas.BackgroundImage = image;
        }

        /// <summary>
        /// Skin-wide property edits enable saving and add " *" to the root node once.
        /// FileSaveMenu_Click strips it again.
        /// </summary>
        private void SkinData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.FileSaveMenu.Enabled = true;
            TreeNode rootNode = this.ProjectTree.Nodes[0];
            if (!rootNode.Text.EndsWith(" *"))
            {
                rootNode.Text += " *";
            }
        }

        /// <summary>
        /// Page property edits count as modifications. The two background properties also reload
        /// the canvas background, which UpdateCanvasBackground reads from this.page, the page whose
        /// properties the grid shows after LoadPage.
        /// </summary>
        private void SkinFileData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.SkinFileData_Modified(sender, EventArgs.Empty);
            if (e.PropertyName == "DefaultBackground" || e.PropertyName == "DynamicBackground")
            {
                this.UpdateCanvasBackground();
            }
        }

        /// <summary>
        /// Marks the sender's tree node with " *" once. A sender that is not a SkinFileData only
        /// enables saving.
        /// </summary>
        private void SkinFileData_Modified(object sender, EventArgs e)
        {
            this.FileSaveMenu.Enabled = true;
            SkinFileData skinFileData = sender as SkinFileData;
            if (skinFileData != null)
            {
                TreeNode treeNode;
                if (this.pageNodes.TryGetValue(skinFileData, out treeNode) && !treeNode.Text.EndsWith(" *"))
                {
                    treeNode.Text += " *";
                }
            }
        }

        /// <summary>
        /// bool.CompareTo orders false before true, so the result is negated to put the references
        /// file first. Otherwise display names compare after ToLower, so Audio, menu and TV sort as
        /// audio, menu, tv.
        /// </summary>
        private int CompareSkinFileData(SkinFileData a, SkinFileData b)
        {
            int referencesOrder = a.IsReferences.CompareTo(b.IsReferences);
            if (referencesOrder != 0)
            {
                return -referencesOrder;
            }
            return a.DisplayName.ToLower().CompareTo(b.DisplayName.ToLower());
        }

        /// <summary>
        /// A page node loads that page. The skin node clears the canvas and shows the skin-wide
        /// data in the grid. Other tags do nothing.
        /// </summary>
        private void ProjectTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SkinFileData skinFileData = e.Node.Tag as SkinFileData;
            if (skinFileData != null)
            {
                this.LoadPage(skinFileData);
                return;
            }
            SkinData skinData = e.Node.Tag as SkinData;
            if (skinData != null)
            {
                this.LoadPage(null);
                this.ObjectProperties.SelectedObject = skinData;
            }
        }

        /// <summary>
        /// Switches the canvas to another page or, for null, to no page. Before switching, it
        /// guards the template page: opening it while other pages are unsaved, or leaving it after
        /// editing it, can be refused. A refusal returns without changing page. Selecting the
        /// current page returns at once, which also ends the re-entry caused by putting the tree
        /// selection back.
        /// </summary>
        private void LoadPage(SkinFileData data)
        {
            if (data == this.page)
            {
                return;
            }
            // Only ordinary pages count here; unsaved edits on the template page itself do not
            // raise the first prompt.
            bool otherPagesModified = false;
            foreach (SkinFileData skinFileData in this.pageNodes.Keys)
            {
                if (!skinFileData.IsReferences && skinFileData.IsModified)
                {
                    otherPagesModified = true;
                    break;
                }
            }
            // Opening the template page while other pages hold unsaved edits. Choosing No opens it
            // anyway. Choosing Cancel, or a save that leaves FileSaveMenu enabled (taken as a
            // failed save), puts the tree selection back on the current page, or on the skin node
            // when no page is shown. That reselect calls back into this method with data equal to
            // page, which returns at once.
            if (data != null && data.IsReferences && otherPagesModified)
            {
                bool keepPage = false;
                switch (MessageBox.Show("Änderungen an den Objektvorlagen beeinflussen alle anderen Seiten. Wenn Objekteigenschaften auf der Vorlagenseite verändert werden, müssen anschließend alle anderen Seiten neu geladen werden. Die Änderungen an diesen Seiten gehen dadurch verloren.\n\nMöchten Sie die Änderungen jetzt speichern?", "Speichern", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        this.FileSaveMenu_Click(null, null);
                        if (this.FileSaveMenu.Enabled)
                        {
                            keepPage = true;
                        }
                        break;
                    case DialogResult.Cancel:
                        keepPage = true;
                        break;
                }
                if (keepPage)
                {
                    this.ProjectTree.SelectedNode = this.page != null ? this.pageNodes[this.page] : this.ProjectTree.Nodes[0];
                    return;
                }
            }
            // Leaving an edited template page. Cancel, or a Yes whose save leaves FileSaveMenu
            // enabled, keeps the template selected. Yes saves first and No does not. In both cases
            // the template and every other page are then reloaded from disk, which discards their
            // unsaved edits (with No, the template's own edits as well). All " *" markers and the
            // save state are then cleared.
            if (this.page != null && this.page.IsReferences && this.page.IsModified)
            {
                bool keepTemplatePage = false;
                switch (MessageBox.Show("Objekteigenschaften auf der Vorlagenseite wurden verändert. Damit die Änderungen auf anderen Seiten wirksam werden, muss die Vorlagenseite jetzt gespeichert und alle anderen Seiten neu geladen werden.\n\nMöchten Sie die Änderungen an den Vorlagen jetzt speichern?", "Vorlagen speichern", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        this.FileSaveMenu_Click(null, null);
                        if (this.FileSaveMenu.Enabled)
                        {
                            keepTemplatePage = true;
                        }
                        break;
                    case DialogResult.Cancel:
                        keepTemplatePage = true;
                        break;
                }
                if (keepTemplatePage)
                {
                    this.ProjectTree.SelectedNode = this.pageNodes[this.page];
                    return;
                }
                this.page.Load();
                foreach (KeyValuePair<SkinFileData, TreeNode> keyValuePair in this.pageNodes)
                {
                    if (!keyValuePair.Key.IsReferences)
                    {
                        keyValuePair.Key.Load();
                    }
                    if (keyValuePair.Value.Text.EndsWith(" *"))
                    {
                        keyValuePair.Value.Text = keyValuePair.Value.Text.Substring(0, keyValuePair.Value.Text.Length - 2);
                    }
                }
                this.FileSaveMenu.Enabled = false;
            }
            // No object selection carries over to another page.
            this.UpdateSelectionCommands(0);
            // With no page, the canvas is hidden, canvas commands are disabled, the controls and
            // object list are emptied and the background image is released.
            if (data == null)
            {
                this.page = null;
                this.OsdCanvas.Hide();
                this.OsdCanvas.Parent.Invalidate();
                this.UpdateCanvasCommands(false);
                this.OsdCanvas.OsdControls.Clear();
                this.ObjectsList.Items.Clear();
                this.ObjectProperties.SelectedObject = null;
                if (this.OsdCanvas.BackgroundImage != null)
                {
                    this.OsdCanvas.BackgroundImage.Dispose();
                    this.OsdCanvas.BackgroundImage = null;
                }
                return;
            }
            // When a page is shown, the object list is rebuilt with every item checked, so all
            // controls of the newly opened page are visible. The canvas then gets the page's
            // controls and is sized from the skin size, zoom and widescreen stretch; a 720×576
            // skin at 50% gives 360×288.
            if (!this.OsdCanvas.Visible)
            {
                this.OsdCanvas.Show();
                this.UpdateCanvasCommands(true);
            }
            this.page = data;
            this.FillObjectsList(true);
            this.OsdCanvas.ResetControls(this.page.Controls);
            this.OsdCanvas.Height = (int)Math.Round(this.skinData.Size.Height * this.OsdCanvas.ZoomFactor);
            this.OsdCanvas.Width = (int)Math.Round(this.skinData.Size.Width * this.OsdCanvas.ZoomFactor * (this.OsdCanvas.WidescreenSimulation ? 1.3333334f : 1f));
            this.OsdCanvas.Parent.Invalidate();
            this.UpdateCanvasBackground();
            this.ObjectProperties.SelectedObject = data;
        }

        /// <summary>
        /// Makes the single column fill the list's client width. Setting a smaller width first
        /// means the final assignment differs from the value just before it.
        /// </summary>
        private void ObjectsList_ClientSizeChanged(object sender, EventArgs e)
        {
            this.ObjectsListHeader.Width = this.ObjectsList.ClientSize.Width - 10;
            this.ObjectsListHeader.Width = this.ObjectsList.ClientSize.Width;
        }

        /// <summary>
        /// A list selection made by the user becomes the canvas selection. Selected controls are
        /// gathered in a set and then taken in page order, so the canvas gets them in z order
        /// whatever sort the list uses. Skipped while the list is being filled or synced from the
        /// canvas.
        /// </summary>
        private void ObjectsList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (this.updatingObjectsList)
            {
                return;
            }
            List<OsdControl> list = new List<OsdControl>();
            Dictionary<OsdControl, bool> selectedControls = new Dictionary<OsdControl, bool>();
            foreach (ListViewItem listViewItem in this.ObjectsList.SelectedItems)
            {
                OsdControl osdControl = listViewItem.Tag as OsdControl;
                if (osdControl != null)
                {
                    selectedControls.Add(osdControl, true);
                }
            }
            foreach (OsdControl control in this.page.Controls)
            {
                if (selectedControls.ContainsKey(control))
                {
                    list.Add(control);
                }
            }
            this.OsdCanvas.ResetSelection(list);
        }

        /// <summary>
        /// Checking or unchecking an item changes which controls the canvas shows. Skipped during
        /// programmatic list updates.
        /// </summary>
        private void ObjectsList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (this.updatingObjectsList)
            {
                return;
            }
            this.SetCheckedControls();
        }

        /// <summary>
        /// The status bar shows the hovered control's text, or hides the field when no control is
        /// reported.
        /// </summary>
        private void OsdCanvas_ControlHovered(object sender, OsdCanvasControlEventArgs e)
        {
            if (e.Control != null)
            {
                this.HoveredControlStatus.Text = e.Control.ToString();
                this.HoveredControlStatus.Visible = true;
                return;
            }
            this.HoveredControlStatus.Text = "";
            this.HoveredControlStatus.Visible = false;
        }

        /// <summary>
        /// Focusing the tree shows its selected node's object, the page or the skin, in the grid.
        /// </summary>
        private void ProjectTree_Enter(object sender, EventArgs e)
        {
            if (this.ProjectTree.SelectedNode != null)
            {
                this.ObjectProperties.SelectedObject = this.ProjectTree.SelectedNode.Tag;
                return;
            }
            this.ObjectProperties.SelectedObject = null;
        }

        /// <summary>
        /// Focusing the list shows the canvas selection in the grid. When nothing is selected, it
        /// falls back to the tree node's object, the same rule as in OsdCanvas_SelectionChanged.
        /// </summary>
        private void ObjectsList_Enter(object sender, EventArgs e)
        {
            this.ObjectProperties.SelectedObjects = this.OsdCanvas.SelectedOsdControlsArray;
            if (this.OsdCanvas.SelectedOsdControlsArray.Length == 0)
            {
                TreeNode selectedNode = this.ProjectTree.SelectedNode;
                if (selectedNode != null)
                {
                    this.ObjectProperties.SelectedObject = selectedNode.Tag;
                }
            }
        }

        /// <summary>
        /// Same grid rule as the list, plus a stronger shadow (radius 16, full opacity) while the
        /// canvas has focus. The parent is invalidated because the shadow is painted on the parent
        /// panel, not on the canvas.
        /// </summary>
        private void OsdCanvas_Enter(object sender, EventArgs e)
        {
            this.ObjectProperties.SelectedObjects = this.OsdCanvas.SelectedOsdControlsArray;
            if (this.OsdCanvas.SelectedOsdControlsArray.Length == 0)
            {
                TreeNode selectedNode = this.ProjectTree.SelectedNode;
                if (selectedNode != null)
                {
                    this.ObjectProperties.SelectedObject = selectedNode.Tag;
                }
            }
            this.canvasShadowRadius = 16;
            this.canvasShadowOpacity = 255;
            this.OsdCanvas.Parent.Invalidate();
        }

        /// <summary>
        /// Back to the unfocused shadow.
        /// </summary>
        private void OsdCanvas_Leave(object sender, EventArgs e)
        {
            this.canvasShadowRadius = 12;
            this.canvasShadowOpacity = 128;
            this.OsdCanvas.Parent.Invalidate();
        }

        /// <summary>
        /// The two buttons act as a radio pair over PropertyGrid.PropertySort.
        /// </summary>
        private void PropertiesCategoriesToolbutton_Click(object sender, EventArgs e)
        {
            this.ObjectProperties.PropertySort = PropertySort.CategorizedAlphabetical;
            this.PropertiesCategoriesToolbutton.Checked = true;
            this.PropertiesSortToolbutton.Checked = false;
        }

        private void PropertiesSortToolbutton_Click(object sender, EventArgs e)
        {
            this.ObjectProperties.PropertySort = PropertySort.Alphabetical;
            this.PropertiesCategoriesToolbutton.Checked = false;
            this.PropertiesSortToolbutton.Checked = true;
        }

        /// <summary>
        /// Background shades are numbered 1 dark, 2 medium and 3 light. The number is both applied
        /// and stored under canvas-background.
        /// </summary>
        private void ViewBackgroundLightMenu_Click(object sender, EventArgs e)
        {
            this.SetCanvasBackground(3);
            this.settings.Set("canvas-background", 3);
        }

        private void ViewBackgroundMediumMenu_Click(object sender, EventArgs e)
        {
            this.SetCanvasBackground(2);
            this.settings.Set("canvas-background", 2);
        }

        private void ViewBackgroundDarkMenu_Click(object sender, EventArgs e)
        {
            this.SetCanvasBackground(1);
            this.settings.Set("canvas-background", 1);
        }

        /// <summary>
        /// Ticks the matching menu item and sets the canvas's two background colors, blended from
        /// system colors so the shades follow the Windows color scheme. Each pair differs slightly
        /// (0.4/0.45, 0.8/0.85, 0.3/0.5). A level other than 1, 2 or 3, for example from an edited
        /// settings file, changes nothing.
        /// </summary>
        private void SetCanvasBackground(int level)
        {
            if (level == 1)
            {
                this.ViewBackgroundLightMenu.Checked = false;
                this.ViewBackgroundMediumMenu.Checked = false;
                this.ViewBackgroundDarkMenu.Checked = true;
                this.OsdCanvas.BackColor1 = Unclassified.Drawing.ColorMath.Blend(SystemColors.WindowText, SystemColors.ControlDark, 0.4);
                this.OsdCanvas.BackColor2 = Unclassified.Drawing.ColorMath.Blend(SystemColors.WindowText, SystemColors.ControlDark, 0.45);
                return;
            }
            if (level == 2)
            {
                this.ViewBackgroundLightMenu.Checked = false;
                this.ViewBackgroundMediumMenu.Checked = true;
                this.ViewBackgroundDarkMenu.Checked = false;
                this.OsdCanvas.BackColor1 = Unclassified.Drawing.ColorMath.Blend(SystemColors.WindowText, SystemColors.Control, 0.8);
                this.OsdCanvas.BackColor2 = Unclassified.Drawing.ColorMath.Blend(SystemColors.WindowText, SystemColors.Control, 0.85);
                return;
            }
            if (level != 3)
            {
                return;
            }
            this.ViewBackgroundLightMenu.Checked = true;
            this.ViewBackgroundMediumMenu.Checked = false;
            this.ViewBackgroundDarkMenu.Checked = false;
            this.OsdCanvas.BackColor1 = Unclassified.Drawing.ColorMath.Blend(SystemColors.Control, SystemColors.Window, 0.3);
            this.OsdCanvas.BackColor2 = Unclassified.Drawing.ColorMath.Blend(SystemColors.Control, SystemColors.Window, 0.5);
        }

        /// <summary>
        /// Toggles the option and stores the new state.
        /// </summary>
        private void ViewTranslatePropertiesMenu_Click(object sender, EventArgs e)
        {
            this.SetTranslateProperties(!this.ViewTranslatePropertiesMenu.Checked);
            this.settings.Set("translate-properties", this.ViewTranslatePropertiesMenu.Checked);
        }

        /// <summary>
        /// Translated property names are a static switch on OsdControl, so the setting applies to
        /// every control. The grid is refreshed to show the new names.
        /// </summary>
        private void SetTranslateProperties(bool translate)
        {
            this.ViewTranslatePropertiesMenu.Checked = translate;
            OsdControl.TranslateProperties = translate;
            this.ObjectProperties.Refresh();
        }

        private void ViewColorUpperMenu_Click(object sender, EventArgs e)
        {
            this.SetColorUpper(!this.ViewColorUpperMenu.Checked);
            this.settings.Set("color-uppercase", this.ViewColorUpperMenu.Checked);
        }

        /// <summary>
        /// Uppercase hex colors are a static switch on OsdColor; the grid is refreshed to redisplay
        /// the values.
        /// </summary>
        private void SetColorUpper(bool upperCase)
        {
            this.ViewColorUpperMenu.Checked = upperCase;
            OsdColor.UpperCase = upperCase;
            this.ObjectProperties.Refresh();
        }

        /// <summary>
        /// The four sort buttons act as a radio group. Each rebuilds the list with the current
        /// check states kept.
        /// </summary>
        private void ObjectsByZOrderToolbutton_Click(object sender, EventArgs e)
        {
            this.ObjectsByZOrderToolbutton.Checked = true;
            this.ObjectsByTypeToolbutton.Checked = false;
            this.ObjectsByIDToolbutton.Checked = false;
            this.ObjectsByDescToolbutton.Checked = false;
            this.FillObjectsList(false);
        }

        private void ObjectsByTypeToolbutton_Click(object sender, EventArgs e)
        {
            this.ObjectsByZOrderToolbutton.Checked = false;
            this.ObjectsByTypeToolbutton.Checked = true;
            this.ObjectsByIDToolbutton.Checked = false;
            this.ObjectsByDescToolbutton.Checked = false;
            this.FillObjectsList(false);
        }

        private void ObjectsByIDToolbutton_Click(object sender, EventArgs e)
        {
            this.ObjectsByZOrderToolbutton.Checked = false;
            this.ObjectsByTypeToolbutton.Checked = false;
            this.ObjectsByIDToolbutton.Checked = true;
            this.ObjectsByDescToolbutton.Checked = false;
            this.FillObjectsList(false);
        }

        private void ObjectsByDescToolbutton_Click(object sender, EventArgs e)
        {
            this.ObjectsByZOrderToolbutton.Checked = false;
            this.ObjectsByTypeToolbutton.Checked = false;
            this.ObjectsByIDToolbutton.Checked = false;
            this.ObjectsByDescToolbutton.Checked = true;
            this.FillObjectsList(false);
        }

        /// <summary>
        /// Rebuilds the object list for the current page in the order chosen by the sort buttons.
        /// With checkAll, every item is checked. Otherwise each control keeps its previous check
        /// state, and controls not listed before, such as ones just added, come in checked.
        /// Selection follows the canvas, painting is suspended with WM_SETREDRAW during the swap,
        /// and the scroll position is restored by index. Does nothing while no page is shown.
        /// </summary>
        private void FillObjectsList(bool checkAll)
        {
            if (this.page == null)
            {
                return;
            }
            List<OsdControl> list = new List<OsdControl>(this.page.Controls);
            // Z order lists the frontmost control first. page.Controls ends with the frontmost
            // control, so the copy is reversed. The other orders sort by a primary key and break
            // ties on a secondary one: type name then description, ControlID then description, or
            // description then type name. A null description compares as empty.
            if (this.ObjectsByZOrderToolbutton.Checked)
            {
                list.Reverse();
            }
            else if (this.ObjectsByTypeToolbutton.Checked)
            {
                list.Sort(delegate(OsdControl a, OsdControl b)
                {
                    int order = a.GetType().Name.CompareTo(b.GetType().Name);
                    if (order != 0)
                    {
                        return order;
                    }
                    return (a.Description ?? "").CompareTo(b.Description ?? "");
                });
            }
            else if (this.ObjectsByIDToolbutton.Checked)
            {
                list.Sort(delegate(OsdControl a, OsdControl b)
                {
                    int order = a.ControlID.CompareTo(b.ControlID);
                    if (order != 0)
                    {
                        return order;
                    }
                    return (a.Description ?? "").CompareTo(b.Description ?? "");
                });
            }
            else if (this.ObjectsByDescToolbutton.Checked)
            {
                list.Sort(delegate(OsdControl a, OsdControl b)
                {
                    int order = (a.Description ?? "").CompareTo(b.Description ?? "");
                    if (order != 0)
                    {
                        return order;
                    }
                    return a.GetType().Name.CompareTo(b.GetType().Name);
                });
            }
            // Check and listing state of the old list, keyed by control and read before the list
            // is cleared.
            Dictionary<OsdControl, bool> checkedControls = null;
            Dictionary<OsdControl, bool> listedControls = null;
            if (!checkAll)
            {
                checkedControls = new Dictionary<OsdControl, bool>();
                listedControls = new Dictionary<OsdControl, bool>();
                foreach (ListViewItem listViewItem in this.ObjectsList.Items)
                {
                    OsdControl osdControl = listViewItem.Tag as OsdControl;
                    if (osdControl != null)
                    {
                        listedControls.Add(osdControl, true);
                        if (listViewItem.Checked)
                        {
                            checkedControls.Add(osdControl, true);
                        }
                    }
                }
            }
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (OsdControl control in list)
            {
                ListViewItem listViewItem = new ListViewItem();
                // Example: a page with A and B, where the user unchecked B and then added C, gives
                // A checked, B unchecked, and C checked because it was not in the old list.
                listViewItem.Checked = (checkAll || checkedControls.ContainsKey(control) || !listedControls.ContainsKey(control));
                listViewItem.Tag = control;
                // Item text follows the sort. It shows ControlID first for z order and ID sort,
                // only the description for description sort, and the control's ToString otherwise.
                if (this.ObjectsByZOrderToolbutton.Checked)
                {
                    listViewItem.Text = control.ControlID + ", " + control;
                }
                else if (this.ObjectsByTypeToolbutton.Checked)
                {
                    listViewItem.Text = control.ToString();
                }
                else if (this.ObjectsByIDToolbutton.Checked)
                {
                    listViewItem.Text = control.ControlID + ", " + control;
                }
                else if (this.ObjectsByDescToolbutton.Checked)
                {
                    listViewItem.Text = control.Description;
                }
                else
                {
                    listViewItem.Text = control.ToString();
                }
                // The icon key is chosen by type, and the keys must exist in the SmallImageList
                // built in the constructor. Types without a branch get the generic control icon.
                if (control is OsdButton)
                {
                    listViewItem.ImageKey = "button";
                }
                else if (control is OsdCheckMark)
                {
                    listViewItem.ImageKey = "checkmark";
                }
                else if (control is OsdIconButton)
                {
                    listViewItem.ImageKey = "iconbutton";
                }
                else if (control is OsdImage)
                {
                    listViewItem.ImageKey = "image";
                }
                else if (control is OsdLabel)
                {
                    listViewItem.ImageKey = "label";
                }
                else if (control is OsdListBox)
                {
                    listViewItem.ImageKey = "listbox";
                }
                else if (control is OsdMenu)
                {
                    listViewItem.ImageKey = "menu";
                }
                else if (control is OsdProgress)
                {
                    listViewItem.ImageKey = "progress";
                }
                else if (control is OsdSelectButton)
                {
                    listViewItem.ImageKey = "selectbutton";
                }
                else if (control is OsdSlider)
                {
                    listViewItem.ImageKey = "slider";
                }
                else if (control is OsdSpinControl)
                {
                    listViewItem.ImageKey = "spincontrol";
                }
                else if (control is OsdTextBox)
                {
                    listViewItem.ImageKey = "textbox";
                }
                else if (control is OsdThumbnailPanel)
                {
                    listViewItem.ImageKey = "thumbnailpanel";
                }
                else if (control is OsdToggleButton)
                {
                    listViewItem.ImageKey = "togglebutton";
                }
                else if (control is OsdVideoWindow)
                {
                    listViewItem.ImageKey = "videowindow";
                }
                else
                {
                    listViewItem.ImageKey = "control";
                }
                // Items of selected controls are marked selected before they are added.
                // updatingObjectsList is set before AddRange, so any selection events raised while
                // the items go in are ignored by the handlers.
                if (this.OsdCanvas.SelectedOsdControls.Contains(control))
                {
                    listViewItem.Selected = true;
                }
                items.Add(listViewItem);
            }
            this.updatingObjectsList = true;
            try
            {
                this.ObjectsList.SuspendLayout();
                // Redraw is switched off around Clear and AddRange and switched back on in
                // finally, so an exception cannot leave the list unpainted.
                Unclassified.WinApi.SendMessage(this.ObjectsList.Handle, Unclassified.WinApi.WM_SETREDRAW, new IntPtr(0), IntPtr.Zero);
                // The first visible row is remembered by index and restored after the refill,
                // capped at the new last item. Then the first selected item is scrolled into view.
                // Both happen only when some item is selected, and a NullReferenceException from
                // setting TopItem is swallowed.
                ListViewItem topItem = this.ObjectsList.TopItem;
                int topIndex = 0;
                if (topItem != null)
                {
                    topIndex = topItem.Index;
                }
                this.ObjectsList.Items.Clear();
                this.ObjectsList.Items.AddRange(items.ToArray());
                if (this.ObjectsList.SelectedItems.Count > 0)
                {
                    this.ObjectsList.SelectedItems[0].Focused = true;
                    try
                    {
                        this.ObjectsList.TopItem = this.ObjectsList.Items[Math.Min(this.ObjectsList.Items.Count - 1, topIndex)];
                    }
                    catch (NullReferenceException)
                    {
                    }
                    this.ObjectsList.EnsureVisible(this.ObjectsList.SelectedIndices[0]);
                }
            }
            finally
            {
                Unclassified.WinApi.SendMessage(this.ObjectsList.Handle, Unclassified.WinApi.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
                this.ObjectsList.ResumeLayout();
            }
            this.updatingObjectsList = false;
        }

        /// <summary>
        /// The two overlay toggles flip the canvas flag and mirror it in the menu tick.
        /// </summary>
        private void ViewControlIDsMenu_Click(object sender, EventArgs e)
        {
            this.OsdCanvas.HighlightControlIDs = !this.OsdCanvas.HighlightControlIDs;
            this.ViewControlIDsMenu.Checked = this.OsdCanvas.HighlightControlIDs;
        }

        private void ViewNavigationMenu_Click(object sender, EventArgs e)
        {
            this.OsdCanvas.HighlightNavigation = !this.OsdCanvas.HighlightNavigation;
            this.ViewNavigationMenu.Checked = this.OsdCanvas.HighlightNavigation;
        }

        /// <summary>
        /// Makes the canvas show exactly the checked controls. Checked controls are gathered in a
        /// set and then taken in page order, so the canvas gets them in z order regardless of the
        /// list sort. Unchecked controls stay in page.Controls and are only left off the canvas.
        /// </summary>
        private void SetCheckedControls()
        {
            List<OsdControl> list = new List<OsdControl>();
            Dictionary<OsdControl, bool> checkedControls = new Dictionary<OsdControl, bool>();
            foreach (ListViewItem listViewItem in this.ObjectsList.CheckedItems)
            {
                OsdControl osdControl = listViewItem.Tag as OsdControl;
                if (osdControl != null)
                {
                    checkedControls.Add(osdControl, true);
                }
            }
            foreach (OsdControl control in this.page.Controls)
            {
                if (checkedControls.ContainsKey(control))
                {
                    list.Add(control);
                }
            }
            this.OsdCanvas.ResetControls(list);
        }

        /// <summary>
        /// Moves each selected control one step toward the front, the end of page.Controls. If the
        /// frontmost control is selected, nothing moves. The walk goes down from the second-to-last
        /// index, so a run of selected neighbors moves as a block. With A,B,C,D and B,C selected, C
        /// swaps with D and then B moves up, giving A,D,B,C. Afterwards the list is rebuilt and the
        /// canvas reset in the new order.
        /// </summary>
        private void SelectionForwardMenu_Click(object sender, EventArgs e)
        {
            ICollection<OsdControl> selectedOsdControls = this.OsdCanvas.SelectedOsdControls;
            if (selectedOsdControls.Contains(this.page.Controls[this.page.Controls.Count - 1]))
            {
                return;
            }
            for (int i = this.page.Controls.Count - 2; i >= 0; i--)
            {
                OsdControl osdControl = this.page.Controls[i];
                if (selectedOsdControls.Contains(osdControl))
                {
                    this.page.Controls.RemoveAt(i);
                    this.page.Controls.Insert(i + 1, osdControl);
                }
            }
            this.FillObjectsList(false);
            this.SetCheckedControls();
        }

        /// <summary>
        /// Mirror image toward the back, index 0, blocked when the backmost control is selected.
        /// Walking up from index 1, A,B,C,D with B,C selected becomes B,A,C,D and then B,C,A,D.
        /// </summary>
        private void SelectionBackwardMenu_Click(object sender, EventArgs e)
        {
            ICollection<OsdControl> selectedOsdControls = this.OsdCanvas.SelectedOsdControls;
            if (selectedOsdControls.Contains(this.page.Controls[0]))
            {
                return;
            }
            for (int i = 1; i < this.page.Controls.Count; i++)
            {
                OsdControl osdControl = this.page.Controls[i];
                if (selectedOsdControls.Contains(osdControl))
                {
                    this.page.Controls.RemoveAt(i);
                    this.page.Controls.Insert(i - 1, osdControl);
                }
            }
            this.FillObjectsList(false);
            this.SetCheckedControls();
        }

        /// <summary>
        /// Gathers the selected controls at the end of page.Controls, keeping their relative order.
        /// Walking from the end, each selected item is removed and inserted at insertIndex, which
        /// then moves down by one. With A,B,C,D and A,C selected, C goes to index 3 (A,B,D,C), then
        /// A goes to index 2, giving B,D,A,C.
        /// </summary>
        private void SelectionToFrontMenu_Click(object sender, EventArgs e)
        {
            ICollection<OsdControl> selectedOsdControls = this.OsdCanvas.SelectedOsdControls;
            int insertIndex = this.page.Controls.Count - 1;
            for (int i = this.page.Controls.Count - 1; i >= 0; i--)
            {
                OsdControl osdControl = this.page.Controls[i];
                if (selectedOsdControls.Contains(osdControl))
                {
                    this.page.Controls.RemoveAt(i);
                    this.page.Controls.Insert(insertIndex--, osdControl);
                }
            }
            this.FillObjectsList(false);
            this.SetCheckedControls();
        }

        /// <summary>
        /// Gathers the selected controls at the start of page.Controls in their original order.
        /// After RemoveAt(i) plus Insert(insertIndex++), with insertIndex at most i, the item at index i is already
        /// handled, so the next index can be visited without skipping anything.
        /// </summary>
        private void SelectionToBackMenu_Click(object sender, EventArgs e)
        {
            ICollection<OsdControl> selectedOsdControls = this.OsdCanvas.SelectedOsdControls;
            int insertIndex = 0;
            // With A,B,C,D and B,D selected, B moves from 1 to 0 (B,A,C,D), then D moves from 3 to
            // 1, giving B,D,A,C.
            for (int i = 0; i < this.page.Controls.Count; i++)
            {
                OsdControl osdControl = this.page.Controls[i];
                if (selectedOsdControls.Contains(osdControl))
                {
                    this.page.Controls.RemoveAt(i);
                    this.page.Controls.Insert(insertIndex++, osdControl);
                }
            }
            this.FillObjectsList(false);
            this.SetCheckedControls();
        }

        /// <summary>
        /// Dragging starts only in z-order view, where list order maps directly onto page order.
        /// The dragged item itself is the data, and only Move is offered.
        /// </summary>
        private void ObjectsList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (this.ObjectsByZOrderToolbutton.Checked)
            {
                this.ObjectsList.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Marks the row under the pointer as the drop target by focusing it. Rows are hit-tested
        /// at a fixed x of 30, so the pointer's horizontal position does not matter. Within 16
        /// pixels of the top or bottom edge the list scrolls one row, and the row under the pointer
        /// is looked up again.
        /// </summary>
        private void ObjectsList_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
            Point point = new Point(e.X, e.Y);
            point = this.ObjectsList.PointToClient(point);
            ListViewItem itemAt = this.ObjectsList.GetItemAt(30, point.Y);
            if (itemAt != null)
            {
                itemAt.Focused = true;
                bool scrolled = false;
                if (point.Y < 16)
                {
                    this.ObjectsList.EnsureVisible(Math.Max(0, itemAt.Index - 1));
                    scrolled = true;
                }
                else if (point.Y > this.ObjectsList.Height - 16)
                {
                    this.ObjectsList.EnsureVisible(Math.Min(itemAt.Index + 1, this.ObjectsList.Items.Count - 1));
                    scrolled = true;
                }
                if (scrolled)
                {
                    itemAt = this.ObjectsList.GetItemAt(30, point.Y);
                    if (itemAt != null)
                    {
                        itemAt.Focused = true;
                    }
                }
            }
        }

        /// <summary>
        /// Drops the selected items before the target row, unless the target is itself selected.
        /// The selected items are taken out in list order. Each is then inserted at the target's
        /// current index, which keeps their order because the target moves down after each insert.
        /// page.Controls is rebuilt by inserting every list item at index 0, which turns the
        /// frontmost-first list back into z order. The canvas is then reset to the checked
        /// controls.
        /// </summary>
        private void ObjectsList_DragDrop(object sender, DragEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            point = this.ObjectsList.PointToClient(point);
            ListViewItem itemAt = this.ObjectsList.GetItemAt(30, point.Y);
            if (itemAt != null && !itemAt.Selected)
            {
                this.OsdCanvas.SuspendLayout();
                List<ListViewItem> list = new List<ListViewItem>();
                while (this.ObjectsList.SelectedItems.Count > 0)
                {
                    list.Add(this.ObjectsList.SelectedItems[0]);
                    this.ObjectsList.Items.RemoveAt(this.ObjectsList.SelectedIndices[0]);
                }
                foreach (ListViewItem item in list)
                {
                    this.ObjectsList.Items.Insert(itemAt.Index, item);
                }
                list[0].Focused = true;
                this.page.Controls.Clear();
                foreach (ListViewItem listViewItem in this.ObjectsList.Items)
                {
                    this.page.Controls.Insert(0, listViewItem.Tag as OsdControl);
                }
                this.SetCheckedControls();
                this.OsdCanvas.ResumeLayout();
            }
        }

        private void EditSelectAllMenu_Click(object sender, EventArgs e)
        {
            this.OsdCanvas.ResetSelection(this.OsdCanvas.OsdControls);
        }

        /// <summary>
        /// Saves pending changes first, then starts the DVBViewer executable at the path Common
        /// reports. A start failure is shown with its message.
        /// </summary>
        private void FileTestMenu_Click(object sender, EventArgs e)
        {
            if (this.FileSaveMenu.Enabled)
            {
                this.FileSaveMenu_Click(null, null);
            }
            try
            {
                Process.Start(Common.GetDvbViewerPath());
            }
            catch (Exception ex)
            {
                MessageBox.Show("DVBViewer konnte nicht gestartet werden.\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Finds the innermost focused control by following ActiveControl through nested container
        /// controls. The walk stops at the PropertyGrid, so the grid is compared as a whole rather
        /// than by its inner edit controls. Escape in the file tree, object list or property grid
        /// returns focus to the canvas and is consumed. KeyPreview lets the form see the key before
        /// the palette does.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            Control control = this.ActiveControl;
            ContainerControl containerControl = control as ContainerControl;
            while (containerControl != null)
            {
                control = containerControl.ActiveControl;
                if (control is PropertyGrid)
                {
                    break;
                }
                containerControl = (control as ContainerControl);
            }
            if (e.KeyCode == Keys.Escape && (control == this.ProjectTree || control == this.ObjectsList || control == this.ObjectProperties))
            {
                this.OsdCanvas.Focus();
                e.Handled = (e.SuppressKeyPress = true);
            }
        }

        /// <summary>
        /// Saves every modified page, then rewrites font.xml and index.xml. Each page, modified or
        /// not, first reports its fonts through TouchFonts, so font.xml lists the names collected
        /// by GetUsedFontNames and drops other definitions. Both files are replaced after the old
        /// file is moved to a .bak name. Finally the root marker is removed and saving is disabled,
        /// which AskSaveChanges and LoadPage read as success.
        /// </summary>
        private void FileSaveMenu_Click(object sender, EventArgs e)
        {
            Common.ResetUsedFontNames();
            foreach (KeyValuePair<SkinFileData, TreeNode> keyValuePair in this.pageNodes)
            {
                keyValuePair.Key.TouchFonts();
                if (keyValuePair.Key.IsModified)
                {
                    keyValuePair.Key.Save(this.skinData);
                    if (keyValuePair.Value.Text.EndsWith(" *"))
                    {
                        keyValuePair.Value.Text = keyValuePair.Value.Text.Substring(0, keyValuePair.Value.Text.Length - 2);
                    }
                }
            }
            XmlDocument fontDocument = new XmlDocument();
            // One font element per used name, with file name, height and style: the same fields
            // LoadSkin reads.
            fontDocument.AppendChild(fontDocument.CreateElement("fonts"));
            foreach (string fontName in Common.GetUsedFontNames())
            {
                XmlElement xmlElement = fontDocument.CreateElement("font");
                fontDocument.DocumentElement.AppendChild(xmlElement);
                OsdFont fontForName = Common.GetFontForName(fontName);
                Common.AddXml(xmlElement, "name", fontName);
                Common.AddXml(xmlElement, "filename", fontForName.FamilyName);
                Common.AddXml(xmlElement, "height", fontForName.Size);
                Common.AddXml(xmlElement, "style", fontForName.Style);
            }
            string fontPath = Path.Combine(this.skinData.Path, "font.xml");
            // Any older font.xml.bak is deleted first, so the Move can take its name.
            string fontBackupPath = fontPath + ".bak";
            File.Delete(fontBackupPath);
            File.Move(fontPath, fontBackupPath);
            Common.SaveXmlFile(fontDocument, fontPath);
            XmlDocument indexDocument = new XmlDocument();
            // Rebuilt from skinData with the element names LoadSkin reads, including sizex and
            // sizey taken from Size.
            indexDocument.AppendChild(indexDocument.CreateElement("skininfo"));
            Common.AddXml(indexDocument.DocumentElement, "skinname", this.skinData.Name);
            Common.AddXml(indexDocument.DocumentElement, "version", this.skinData.Version);
            Common.AddXml(indexDocument.DocumentElement, "norm", this.skinData.Format);
            Common.AddXml(indexDocument.DocumentElement, "sizex", this.skinData.Size.Width);
            Common.AddXml(indexDocument.DocumentElement, "sizey", this.skinData.Size.Height);
            Common.AddXml(indexDocument.DocumentElement, "author", this.skinData.Author);
            Common.AddXml(indexDocument.DocumentElement, "copyright", this.skinData.Copyright);
            string indexPath = Path.Combine(this.skinData.Path, "index.xml");
            string indexBackupPath = indexPath + ".bak";
            File.Delete(indexBackupPath);
            File.Move(indexPath, indexBackupPath);
            Common.SaveXmlFile(indexDocument, indexPath);
            TreeNode treeNode = this.ProjectTree.Nodes[0];
            if (treeNode.Text.EndsWith(" *"))
            {
                treeNode.Text = treeNode.Text.Substring(0, treeNode.Text.Length - 2);
            }
            this.FileSaveMenu.Enabled = false;
        }

        /// <summary>
        /// Toggles the border option and stores the new state.
        /// </summary>
        private void ViewBorderMenu_Click(object sender, EventArgs e)
        {
            this.SetControlBorder(!this.ViewBorderMenu.Checked);
            this.settings.Set("label-border", this.ViewBorderMenu.Checked);
        }

        /// <summary>
        /// Thin borders are a static switch on OsdControl, so only the canvas needs repainting.
        /// </summary>
        private void SetControlBorder(bool border)
        {
            this.ViewBorderMenu.Checked = border;
            OsdControl.ShowBorder = border;
            this.OsdCanvas.Invalidate();
        }

        /// <summary>
        /// Walks the items recursively, descending into the drop-down items of menu items, so
        /// nested submenus such as Zoom and Background get handlers too.
        /// </summary>
        private void AddHelpStatusHandler(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                this.AddHelpStatusHandler(item);
                ToolStripMenuItem toolStripMenuItem = item as ToolStripMenuItem;
                if (toolStripMenuItem != null)
                {
                    this.AddHelpStatusHandler(toolStripMenuItem.DropDownItems);
                }
            }
        }

        /// <summary>
        /// Captures the item's tooltip text, then clears it and turns off AutoToolTip so no popup
        /// tooltip appears. Hovering shows the captured text in the status bar help label instead,
        /// and items without text hide the label. Running this twice on one item would capture the
        /// already cleared text.
        /// </summary>
        private void AddHelpStatusHandler(ToolStripItem toolStripItem)
        {
            string text = toolStripItem.ToolTipText;
            toolStripItem.ToolTipText = "";
            toolStripItem.AutoToolTip = false;
            toolStripItem.MouseEnter += delegate(object sender, EventArgs e)
            {
                this.HelpStatusLabel.Text = text;
                this.HelpStatusLabel.Visible = !string.IsNullOrEmpty(text);
            };
            toolStripItem.MouseLeave += delegate(object sender, EventArgs e)
            {
                this.HelpStatusLabel.Visible = false;
                this.HelpStatusLabel.Text = "";
            };
        }

        /// <summary>
        /// While help text is shown, it replaces the hovered and selected status fields. When it
        /// hides, each field returns only if it has text.
        /// </summary>
        private void HelpStatusLabel_VisibleChanged(object sender, EventArgs e)
        {
            if (this.HelpStatusLabel.Visible)
            {
                this.HoveredControlStatus.Visible = false;
                this.SelectedControlStatus.Visible = false;
                return;
            }
            this.HoveredControlStatus.Visible = (this.HoveredControlStatus.Text != "");
            this.SelectedControlStatus.Visible = (this.SelectedControlStatus.Text != "");
        }

        /// <summary>
        /// Radio behavior for the tool strip: only the given button stays checked. Separators are
        /// skipped by the type test.
        /// </summary>
        private void SetCheckedTool(ToolStripButton toolButton)
        {
            foreach (ToolStripItem item in this.ToolsToolbar.Items)
            {
                ToolStripButton toolStripButton = item as ToolStripButton;
                if (toolStripButton != null)
                {
                    toolStripButton.Checked = (toolStripButton == toolButton);
                }
            }
        }

        /// <summary>
        /// The pointer tool passes null to SetAddMode. The other tool buttons pass a lowercase type
        /// key, and the canvas reports each placed control through OsdControlAdded.
        /// </summary>
        private void PointToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.PointToolbutton);
            this.OsdCanvas.SetAddMode(null);
        }

        private void ButtonToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.ButtonToolbutton);
            this.OsdCanvas.SetAddMode("button");
        }

        private void CheckMarkToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.CheckMarkToolbutton);
            this.OsdCanvas.SetAddMode("checkmark");
        }

        private void IconButtonToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.IconButtonToolbutton);
            this.OsdCanvas.SetAddMode("iconbutton");
        }

        private void ImageToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.ImageToolbutton);
            this.OsdCanvas.SetAddMode("image");
        }

        private void LabelToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.LabelToolbutton);
            this.OsdCanvas.SetAddMode("label");
        }

        private void ListBoxToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.ListBoxToolbutton);
            this.OsdCanvas.SetAddMode("listbox");
        }

        private void MenuToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.MenuToolbutton);
            this.OsdCanvas.SetAddMode("menu");
        }

        private void NumInputToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.NumInputToolbutton);
            this.OsdCanvas.SetAddMode("numinput");
        }

        private void ProgressToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.ProgressToolbutton);
            this.OsdCanvas.SetAddMode("progress");
        }

        private void SelectButtonToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.SelectButtonToolbutton);
            this.OsdCanvas.SetAddMode("selectbutton");
        }

        private void SliderToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.SliderToolbutton);
            this.OsdCanvas.SetAddMode("slider");
        }

        private void SpinControlToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.SpinControlToolbutton);
            this.OsdCanvas.SetAddMode("spincontrol");
        }

        private void TextBoxToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.TextBoxToolbutton);
            this.OsdCanvas.SetAddMode("textbox");
        }

        private void ThumbnailPanelToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.ThumbnailPanelToolbutton);
            this.OsdCanvas.SetAddMode("thumbnailpanel");
        }

        private void TickProgressToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.TickProgressToolbutton);
            this.OsdCanvas.SetAddMode("tickprogress");
        }

        private void ToggleButtonToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.ToggleButtonToolbutton);
            this.OsdCanvas.SetAddMode("togglebutton");
        }

        private void VideoWindowToolbutton_Click(object sender, EventArgs e)
        {
            this.SetCheckedTool(this.VideoWindowToolbutton);
            this.OsdCanvas.SetAddMode("videowindow");
        }

        /// <summary>
        /// Handles a control placed with an add tool. A null control switches the tool strip back
        /// to the pointer tool. A second VideoWindow on a page is refused: the new control is
        /// disposed and a message is shown. Otherwise the control is appended to page.Controls,
        /// which makes it frontmost. The list is then rebuilt, where the new item comes in checked
        /// because it was not listed before. Finally the canvas is reset and the new control alone
        /// is selected.
        /// </summary>
        private void OsdCanvas_OsdControlAdded(object sender, OsdCanvasControlEventArgs e)
        {
            if (e.Control != null)
            {
                if (e.Control is OsdVideoWindow)
                {
                    foreach (OsdControl osdControl in this.page.Controls)
                    {
                        if (osdControl is OsdVideoWindow)
                        {
                            e.Control.Dispose();
                            MessageBox.Show("Es darf nur ein VideoWindow auf einer Seite geben.", "Unzulässige Aktion", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                }
                this.page.Controls.Add(e.Control);
                this.FillObjectsList(false);
                this.SetCheckedControls();
                this.OsdCanvas.ResetSelection(new OsdControl[]
                {
                    e.Control
                });
                return;
            }
            this.SetCheckedTool(this.PointToolbutton);
        }

        /// <summary>
        /// Removes each selected control from the page. The list and the canvas are refreshed only
        /// when at least one control was selected.
        /// </summary>
        private void EditDeleteMenu_Click(object sender, EventArgs e)
        {
            bool removed = false;
            foreach (OsdControl item in this.OsdCanvas.SelectedOsdControls)
            {
                this.page.Controls.Remove(item);
                removed = true;
            }
            if (removed)
            {
                this.FillObjectsList(false);
                this.SetCheckedControls();
            }
        }

        /// <summary>
        /// Plain Delete without modifiers deletes the selection. The menu item only displays this
        /// key, so the key is handled here and in the canvas.
        /// </summary>
        private void ObjectsList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !e.Alt && !e.Control && !e.Shift)
            {
                this.EditDeleteMenu_Click(null, null);
                e.Handled = (e.SuppressKeyPress = true);
            }
        }

        /// <summary>
        /// Same Delete handling while the canvas has focus.
        /// </summary>
        private void OsdCanvas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !e.Alt && !e.Control && !e.Shift)
            {
                this.EditDeleteMenu_Click(null, null);
                e.Handled = (e.SuppressKeyPress = true);
            }
        }

        /// <summary>
        /// Draws a soft drop shadow around the canvas on the panel behind it, offset by (1, 3), so
        /// it is heavier at the bottom and right. The four edges are drawn as lines whose opacity
        /// falls with distance from a line halfRadius inside the canvas edge. The four corners are
        /// drawn pixel by pixel from the radial distance to a corner point, skipping pixels inside
        /// the canvas. With radius 12, the top band has 3 rows above the canvas and the bottom band
        /// 8 rows below it.
        /// </summary>
        private void splitContainer2_Panel1_Paint(object sender, PaintEventArgs e)
        {
            if (!this.OsdCanvas.Visible)
            {
                return;
            }
            // The rectangle is one pixel smaller than the canvas, so Right and Bottom are the
            // canvas's last pixel column and row.
            Rectangle rectangle = new Rectangle(this.OsdCanvas.Left, this.OsdCanvas.Top, this.OsdCanvas.Width - 1, this.OsdCanvas.Height - 1);
            int radius = this.canvasShadowRadius;
            int halfRadius = radius / 2;
            Point point = new Point(1, 3);
            int maxOpacity = this.canvasShadowOpacity;
            double boostFactor = 2.0;
            for (int i = rectangle.Top - halfRadius + point.Y; i < rectangle.Top; i++)
            {
                // With radius 12 and opacity 128, the row just above the canvas lies at distance
                // 10 and gets alpha 14. The row just below it lies at distance 4 and gets alpha
                // 72.
                int opacity = this.GetOpacity(rectangle.Top + halfRadius + point.Y - i, radius, maxOpacity, boostFactor);
                using (Pen pen = new Pen(Color.FromArgb(opacity, Color.Black)))
                {
                    e.Graphics.DrawLine(pen, (float)(rectangle.Left + halfRadius + point.X), (float)i, (float)(rectangle.Right - halfRadius + point.X), (float)i);
                }
            }
            for (int j = rectangle.Bottom + 1; j < rectangle.Bottom + halfRadius + point.Y; j++)
            {
                int opacity = this.GetOpacity(j - (rectangle.Bottom - halfRadius + point.Y), radius, maxOpacity, boostFactor);
                using (Pen pen = new Pen(Color.FromArgb(opacity, Color.Black)))
                {
                    e.Graphics.DrawLine(pen, (float)(rectangle.Left + halfRadius + point.X), (float)j, (float)(rectangle.Right - halfRadius + point.X), (float)j);
                }
            }
            for (int k = rectangle.Left - halfRadius + point.X; k < rectangle.Left; k++)
            {
                int opacity = this.GetOpacity(rectangle.Left + halfRadius + point.X - k, radius, maxOpacity, boostFactor);
                using (Pen pen = new Pen(Color.FromArgb(opacity, Color.Black)))
                {
                    e.Graphics.DrawLine(pen, (float)k, (float)(rectangle.Top + halfRadius + point.Y), (float)k, (float)(rectangle.Bottom - halfRadius + point.Y));
                }
            }
            for (int l = rectangle.Right + 1; l < rectangle.Right + halfRadius + point.X; l++)
            {
                int opacity = this.GetOpacity(l - (rectangle.Right - halfRadius + point.X), radius, maxOpacity, boostFactor);
                using (Pen pen = new Pen(Color.FromArgb(opacity, Color.Black)))
                {
                    e.Graphics.DrawLine(pen, (float)l, (float)(rectangle.Top + halfRadius + point.Y), (float)l, (float)(rectangle.Bottom - halfRadius + point.Y));
                }
            }
            // Top-left corner square around the inner corner point. Each pixel outside the canvas
            // gets the radial opacity and is drawn as a half-pixel-long line, which sets a single
            // pixel; pixels with opacity 0 are skipped.
            for (int m = rectangle.Top - halfRadius + point.Y; m < rectangle.Top + halfRadius + point.Y; m++)
            {
                for (int n = rectangle.Left - halfRadius + point.X; n < rectangle.Left + halfRadius + point.X; n++)
                {
                    if (n < rectangle.Left || m < rectangle.Top)
                    {
                        double distance = this.GetDistance(new Point(n, m), new Point(rectangle.Left + halfRadius + point.X, rectangle.Top + halfRadius + point.Y));
                        int opacity = this.GetOpacity(distance, radius, maxOpacity, boostFactor);
                        if (opacity > 0)
                        {
                            using (Pen pen = new Pen(Color.FromArgb(opacity, Color.Black)))
                            {
                                e.Graphics.DrawLine(pen, (float)n, (float)m, (float)n + 0.5f, (float)m);
                            }
                        }
                    }
                }
            }
            // Top-right corner: same rule, with the corner point inside the right edge.
            for (int m = rectangle.Top - halfRadius + point.Y; m < rectangle.Top + halfRadius + point.Y; m++)
            {
                for (int n = rectangle.Right + 1 - halfRadius + point.X; n < rectangle.Right + halfRadius + point.X; n++)
                {
                    if (n > rectangle.Right || m < rectangle.Top)
                    {
                        double distance = this.GetDistance(new Point(n, m), new Point(rectangle.Right - halfRadius + point.X, rectangle.Top + halfRadius + point.Y));
                        int opacity = this.GetOpacity(distance, radius, maxOpacity, boostFactor);
                        if (opacity > 0)
                        {
                            using (Pen pen = new Pen(Color.FromArgb(opacity, Color.Black)))
                            {
                                e.Graphics.DrawLine(pen, (float)n, (float)m, (float)n + 0.5f, (float)m);
                            }
                        }
                    }
                }
            }
            // Bottom-left corner, with the corner point above the bottom edge.
            for (int m = rectangle.Bottom + 1 - halfRadius + point.Y; m < rectangle.Bottom + halfRadius + point.Y; m++)
            {
                for (int n = rectangle.Left - halfRadius + point.X; n < rectangle.Left + halfRadius + point.X; n++)
                {
                    if (n < rectangle.Left || m > rectangle.Bottom)
                    {
                        double distance = this.GetDistance(new Point(n, m), new Point(rectangle.Left + halfRadius + point.X, rectangle.Bottom - halfRadius + point.Y));
                        int opacity = this.GetOpacity(distance, radius, maxOpacity, boostFactor);
                        if (opacity > 0)
                        {
                            using (Pen pen = new Pen(Color.FromArgb(opacity, Color.Black)))
                            {
                                e.Graphics.DrawLine(pen, (float)n, (float)m, (float)n + 0.5f, (float)m);
                            }
                        }
                    }
                }
            }
            // Bottom-right corner.
            for (int m = rectangle.Bottom + 1 - halfRadius + point.Y; m < rectangle.Bottom + halfRadius + point.Y; m++)
            {
                for (int n = rectangle.Right + 1 - halfRadius + point.X; n < rectangle.Right + halfRadius + point.X; n++)
                {
                    if (n > rectangle.Right || m > rectangle.Bottom)
                    {
                        double distance = this.GetDistance(new Point(n, m), new Point(rectangle.Right - halfRadius + point.X, rectangle.Bottom - halfRadius + point.Y));
                        int opacity = this.GetOpacity(distance, radius, maxOpacity, boostFactor);
                        if (opacity > 0)
                        {
                            using (Pen pen = new Pen(Color.FromArgb(opacity, Color.Black)))
                            {
                                e.Graphics.DrawLine(pen, (float)n, (float)m, (float)n + 0.5f, (float)m);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Euclidean distance between two points.
        /// </summary>
        private double GetDistance(Point a, Point b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        /// <summary>
        /// Opacity falls with distance / maxDistance raised to 0.3, so it drops steeply near
        /// distance 0 and slowly further out; it is then boosted and clamped to 0–255. With
        /// maxDistance 12, maxOpacity 128 and boost 2, distance 6 gives (128 − 0.5^0.3 × 128) × 2 ≈
        /// (128 − 104) × 2 = 48. Distance 0 gives 256, clamped to 255, and distance 12 or more
        /// gives 0.
        /// </summary>
        private int GetOpacity(double distance, int maxDistance, int maxOpacity, double boostFactor)
        {
            return Math.Max(0, Math.Min(255, (int)Math.Round((maxOpacity - Math.Pow(distance / maxDistance, 0.3) * maxOpacity) * boostFactor)));
        }

        /// <summary>
        /// Clicking the grey area around the canvas gives the canvas focus.
        /// </summary>
        private void splitContainer2_Panel1_Click(object sender, EventArgs e)
        {
            this.OsdCanvas.Focus();
        }

        /// <summary>
        /// Opening the about dialog from the menu restarts the reminder clock. MinValue while it is
        /// open keeps OnActivated from opening a reminder on top of it.
        /// </summary>
        private void HelpAboutMenu_Click(object sender, EventArgs e)
        {
            this.lastAboutTime = DateTime.MinValue;
            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog();
            this.lastAboutTime = DateTime.Now;
        }

        /// <summary>
        /// The 4/3 widescreen stretch, for example 720 becoming 960 at zoom 1. The width is
        /// recomputed from the skin size and the zoom factor.
        /// </summary>
        private void ViewZoomWidescreenMenu_Click(object sender, EventArgs e)
        {
            this.ViewZoomWidescreenMenu.Checked = !this.ViewZoomWidescreenMenu.Checked;
            this.OsdCanvas.WidescreenSimulation = this.ViewZoomWidescreenMenu.Checked;
            this.OsdCanvas.Width = (int)Math.Round(this.skinData.Size.Width * this.OsdCanvas.ZoomFactor * (this.OsdCanvas.WidescreenSimulation ? 1.3333334f : 1f));
        }

        /// <summary>
        /// Duplicates the selected controls through XML. Each is written with ToXml and read back
        /// into a new control with ControlFromXml and LoadFromXml. The copies are appended in page
        /// order, so they come in front, and they become the new selection. If the selection
        /// contains a VideoWindow, that VideoWindow is itself on the page, so the check finds it,
        /// shows the message and nothing is duplicated. Every copy uses the base path of the first
        /// selected control.
        /// </summary>
        private void EditDuplicateMenu_Click(object sender, EventArgs e)
        {
            string basePath = null;
            List<OsdControl> copies = new List<OsdControl>();
            Dictionary<OsdControl, Rectangle> sourceRects = new Dictionary<OsdControl, Rectangle>();
            XmlDocument xmlDocument = new XmlDocument();
            XmlNode controlsElement = xmlDocument.CreateElement("controls");
            xmlDocument.AppendChild(controlsElement);
            ReadOnlyCollection<OsdControl> selectedOsdControls = this.OsdCanvas.SelectedOsdControls;
            foreach (OsdControl osdControl in this.page.Controls)
            {
                if (selectedOsdControls.Contains(osdControl))
                {
                    if (osdControl is OsdVideoWindow)
                    {
                        foreach (OsdControl pageControl in this.page.Controls)
                        {
                            if (pageControl is OsdVideoWindow)
                            {
                                MessageBox.Show("Es darf nur ein VideoWindow auf einer Seite geben.", "Unzulässige Aktion", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                    }
                    if (basePath == null)
                    {
                        basePath = osdControl.BasePath;
                    }
                    XmlElement xmlElement;
                    OsdControl copy;
                    if (osdControl is OsdVideoWindow)
                    {
                        xmlElement = xmlDocument.CreateElement("videowindow");
                        xmlDocument.DocumentElement.AppendChild(xmlElement);
                        osdControl.ToXml(xmlElement, false);
                        copy = new OsdVideoWindow();
                    }
                    else
                    {
                        xmlElement = xmlDocument.CreateElement("control");
                        controlsElement.AppendChild(xmlElement);
                        osdControl.ToXml(xmlElement, false);
                        copy = Common.ControlFromXml(xmlElement, basePath);
                    }
                    copy.LoadFromXml(xmlElement, false);
                    Rectangle lastRect;
                    // Repeated duplicating keeps the step the user set. If this control is a copy
                    // from the last run, the new copy is moved and resized by how far the user
                    // moved and resized that copy from its source. A control at (100, 50)
                    // duplicated, with the copy moved to (120, 60) and duplicated again, gives a
                    // new copy at (140, 70).
                    if (this.lastDuplicatedControls != null && this.lastDuplicatedControls.TryGetValue(osdControl, out lastRect))
                    {
                        copy.Location += (Size)(osdControl.Location - (Size)lastRect.Location);
                        copy.Size += osdControl.Size - lastRect.Size;
                        sourceRects.Add(copy, osdControl.Rectangle);
                    }
                    else
                    {
                        sourceRects.Add(copy, copy.Rectangle);
                    }
                    copies.Add(copy);
                }
            }
            // Only the copies of this run are remembered. Duplicating a control that was not among
            // them starts without an offset.
            this.lastDuplicatedControls = sourceRects;
            foreach (OsdControl copy in copies)
            {
                this.page.Controls.Add(copy);
            }
            this.FillObjectsList(false);
            this.SetCheckedControls();
            this.OsdCanvas.ResetSelection(copies);
        }

        /// <summary>
        /// Variable resolution is a static switch on OsdControl. While it is on, the timer repaints
        /// the canvas every 500 ms so the shown values stay current.
        /// </summary>
        private void ViewResolveVariablesMenu_Click(object sender, EventArgs e)
        {
            OsdControl.ResolveVariables = !OsdControl.ResolveVariables;
            this.ViewResolveVariablesMenu.Checked = OsdControl.ResolveVariables;
            this.VariablesUpdateTimer.Enabled = OsdControl.ResolveVariables;
            this.OsdCanvas.Invalidate();
        }

        private void VariablesUpdateTimer_Tick(object sender, EventArgs e)
        {
            this.OsdCanvas.Invalidate();
        }

        /// <summary>
        /// Toggles the variables window. A window closed by the user is disposed, so IsDisposed
        /// sends the next click down the open path.
        /// </summary>
        private void ViewVariablesMenu_Click(object sender, EventArgs e)
        {
            if (this.variablesForm == null || this.variablesForm.IsDisposed)
            {
                this.variablesForm = new VariablesForm();
                this.variablesForm.Owner = this;
                this.variablesForm.Show();
                return;
            }
            this.variablesForm.Close();
            this.variablesForm.Dispose();
            this.variablesForm = null;
        }

        /// <summary>
        /// Opens Dokumentation.pdf from the program folder with its associated application. A
        /// failure is shown with its message.
        /// </summary>
        private void HelpDocumentationMenu_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Dokumentation.pdf"));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die Dokumentation (PDF-Datei) konnte nicht geöffnet werden.\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Goes through OnFormClosing, so unsaved changes are offered for saving.
        /// </summary>
        private void FileQuitMenu_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Open variables window, or null.
        /// </summary>
        private VariablesForm variablesForm;

        private Unclassified.DelayedCall refreshPropertiesDc;

        private Unclassified.DelayedCall<bool> fillObjectsDc;

        /// <summary>
        /// Skin-wide data of the open skin. It is null before any skin is loaded and after a load
        /// ended at the font step.
        /// </summary>
        private SkinData skinData;

        /// <summary>
        /// Set while code changes the object list's selection or items, so the list's selection and
        /// check handlers ignore the events this causes.
        /// </summary>
        private bool updatingObjectsList;

        /// <summary>
        /// Settings store opened in the constructor and disposed in OnFormClosing once a close goes
        /// ahead.
        /// </summary>
        private Unclassified.Settings settings;

        /// <summary>
        /// False until the constructor has applied the saved settings. The size, location, splitter
        /// and zoom handlers write settings only when it is true.
        /// </summary>
        private bool windowSettingsLoaded;

        /// <summary>
        /// Static copy of the open skin, set at the end of a completed LoadSkin and read through
        /// StaticSkinData. It keeps the previous skin when a load ends at the font step.
        /// </summary>
        private static SkinData staticSkinData;

        public static SkinData StaticSkinData
        {
            get { return staticSkinData; }
        }

        #endregion
    }
}
