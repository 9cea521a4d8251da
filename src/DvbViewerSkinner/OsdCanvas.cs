using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Media;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.InteropServices;
using Unclassified.Automation;
using Unclassified.Drawing;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Displays OSD controls (buttons, menus, etc.) in real size on a surface that can be navigated using the mouse.
    /// </summary>
    public partial class OsdCanvas : UserControl
    {
        /// <summary>
        /// List of OSD controls in the canvas. Do not modify this list, but use
        /// <see cref="OsdControls"/> to get an observable collection that is bound
        /// directly to this list.
        /// </summary>
        private List<OsdControl> controls = new List<OsdControl>();

        /// <summary>
        /// List of OSD controls currently selected by the user.
        /// </summary>
        private List<OsdControl> selectedControls = new List<OsdControl>();

        /// <summary>
        /// List of OSD controls currently hovered over by the mouse.
        /// </summary>
        private List<OsdControl> hoveredControls = new List<OsdControl>();

        private bool widescreenSimulation;
        private bool dragMode;
        private bool resizeMode;
        private ContentAlignment resizeDirection;
        /// <summary>
        /// Mouse position within the OSD canvas when mouse down event happened, to be
        /// able to determine if mouse move is intended to be drag/resize or not.
        /// </summary>
        private Point mouseDownPoint;
        /// <summary>
        /// If some existing control was hit when mouse was pressed, the reference to
        /// that control, for simulating drag/resize.
        /// </summary>
        private OsdControl mouseDownControl;
        private PropertyGrid propertyGrid;
        /// <summary>
        /// Last known position of the scroll window the canvas is located in.
        /// </summary>
        private Point scrollPos;
        private float zoomFactor = 1;
        private Color backColor1;
        private Color backColor2;
        private bool highlightControlIDs;
        private bool highlightNavigation;
        private List<ResizeGripData> resizeGrips = new List<ResizeGripData>();
        private string addModeControl;
        private Image backgroundImage;
        private List<OsdControl> snapToControlsX = new List<OsdControl>();
        private List<OsdControl> snapToControlsY = new List<OsdControl>();

        /// <summary>
        /// Fires when the user selects a different control or deselects all controls.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Fires when a property of one of the selected OSD controls changes.
        /// </summary>
        public event EventHandler ObjectPropertyChanged;

        /// <summary>
        /// Like ObjectPropertyChanged, but also fires when e.g. the Text property changes.
        /// </summary>
        public event EventHandler ObjectPropertyChanged2;

        /// <summary>
        /// Fires when the mouse hovers over another OSD control or stops hovering over any.
        /// </summary>
        public event EventHandler<OsdCanvasControlEventArgs> OsdControlHovered;

        /// <summary>
        /// Fires when a new OSD control was added.
        /// </summary>
        public event EventHandler<OsdCanvasControlEventArgs> OsdControlAdded;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public OsdCanvas()
        {
            // DoubleBuffered is forced on and can't be turned off through the override below. This
            // keeps the frequent full repaints during drag from flickering.
            InitializeComponent();

            DoubleBuffered = true;
            backColor1 = SystemColors.ControlDark.Blend(SystemColors.Window, 0.6);
            backColor2 = SystemColors.ControlDark.Blend(SystemColors.Window, 0.7);
        }

        #region GetKeyState

        /// <summary>
        /// Control.ModifierKeys gives the modifier state at the time of the call. This lets the
        /// mouse handlers read modifier state without key events.
        /// </summary>
        static bool IsCtrlKeyDown { get { return (Control.ModifierKeys & Keys.Control) != 0; } }
        static bool IsShiftKeyDown { get { return (Control.ModifierKeys & Keys.Shift) != 0; } }

        #endregion

        /// <summary>
        /// Resets the OSD controls to a new list of control. This will in fact only clear
        /// and add the new controls to the existing collection, so it will appear to the
        /// outside that the same collection instance isn't changed.
        /// </summary>
        /// <param name="newControls">The new list of OSD controls to use.</param>
        public void ResetControls(IEnumerable<OsdControl> newControls)
        {
            // Each OsdControls call wraps the same list with these handlers. ResetItems changes
            // the list in place, so bindings on the list stay valid.
            var col = OsdControls;
            col.ResetItems(newControls);

            // After the reset, selected and hovered entries that are no longer on the canvas are
            // removed, so no dangling references are painted or edited.
            foreach (var control in selectedControls.ToArray())
            {
                if (!controls.Contains(control))
                {
                    selectedControls.Remove(control);
                    OnSelectionChanged();
                }
            }

            foreach (var control in hoveredControls.ToArray())
            {
                if (!controls.Contains(control))
                {
                    hoveredControls.Remove(control);
                    OnOsdControlHovered(null);
                }
            }

            this.Invalidate();
        }

        /// <summary>
        /// Resets the controls that are selected in the OSD canvas to a new list.
        /// </summary>
        /// <param name="newControls">The list of OSD controls to select.</param>
        public void ResetSelection(IEnumerable<OsdControl> newControls)
        {
            selectedControls.Clear();
            foreach (var control in newControls)
            {
                // Controls not on the canvas are ignored, so the selection is always a subset of
                // the list.
                if (controls.Contains(control)) selectedControls.Add(control);
            }
            OnSelectionChanged();

            this.Invalidate();
        }

        /// <summary>
        /// Gets an observable collection that contains all controls of the OSD canvas
        /// (reflected directly from the underlying list), so it can be bound to the
        /// treeview in the GUI.
        /// </summary>
        public OsdControlCollection OsdControls
        {
            get
            {
                // A new wrapper is made on every get, but it holds the same backing list. Changes
                // made through any wrapper reach this canvas through the handlers.
                return new OsdControlCollection(controls,
                    new OsdControlCollection.VoidDelegate(ItemsChanged),
                    Item_PropertyChanged,
                    Item_PaintRequested);
            }
        }

        /// <summary>
        /// Gets the collection of OSD controls that are currently selected.
        /// </summary>
        public ReadOnlyCollection<OsdControl> SelectedOsdControls { get { return new ReadOnlyCollection<OsdControl>(selectedControls); } }

        /// <summary>
        /// Gets the array of OSD controls that are currently selected, as a fresh copy.
        /// </summary>
        public OsdControl[] SelectedOsdControlsArray { get { return selectedControls.ToArray(); } }

        /// <summary>
        /// Gets or sets the zoom factor of the OSD canvas.
        /// </summary>
        public float ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                zoomFactor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether to simulate the horizontal stretching/cropping caused by
        /// the display ratio being different from 4:3.
        /// </summary>
        public bool WidescreenSimulation
        {
            get { return widescreenSimulation; }
            set
            {
                widescreenSimulation = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the property grid to use to show the properties of the selected
        /// OSD controls.
        /// </summary>
        public PropertyGrid PropertyGrid
        {
            get { return propertyGrid; }
            set { propertyGrid = value; }
        }

        /// <summary>
        /// Gets or sets the first background color.
        /// </summary>
        public Color BackColor1
        {
            get { return backColor1; }
            set
            {
                backColor1 = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the second background color.
        /// </summary>
        public Color BackColor2
        {
            get { return backColor2; }
            set
            {
                backColor2 = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether to highlight the control IDs in the canvas rather than
        /// showing the controls themselves.
        /// </summary>
        public bool HighlightControlIDs
        {
            get { return highlightControlIDs; }
            set
            {
                highlightControlIDs = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether to visualize the direction of the navigation references
        /// of the controls using arrows.
        /// </summary>
        public bool HighlightNavigation
        {
            get { return highlightNavigation; }
            set
            {
                highlightNavigation = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a background image for the OSD canvas, simulating live TV or
        /// even recorded TV if you like.
        /// </summary>
        [Browsable(false)]
        public override Image BackgroundImage
        {
            get { return backgroundImage; }
            set
            {
                backgroundImage = value;
                Invalidate();
            }
        }

        #region Double buffering

        [Browsable(false)]
        protected override bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            // Any value set here is ignored, so double buffering always stays on.
            set { base.DoubleBuffered = true; }
        }

        #endregion

        #region Mouse events

        /// <summary>
        /// Clears the mouse tracking state if the mouse leaves the canvas.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (hoveredControls.Count > 0)
            {
                hoveredControls.Clear();
                Invalidate();
                OnOsdControlHovered(null);
            }
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Find OSD controls below the mouse, update cursor, drag/resize selected controls.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!dragMode && !resizeMode && addModeControl == null && e.Button == MouseButtons.None)
            {
                resizeDirection = ContentAlignment.MiddleCenter;
                foreach (var grip in resizeGrips)
                {
                    if (PointInRectangle(e.Location, grip.Rectangle))
                    {
                        resizeDirection = grip.Direction;
                        if (resizeDirection == ContentAlignment.TopLeft ||
                            resizeDirection == ContentAlignment.BottomRight)
                        {
                            this.Cursor = Cursors.SizeNWSE;
                        }
                        else if (resizeDirection == ContentAlignment.TopRight ||
                            resizeDirection == ContentAlignment.BottomLeft)
                        {
                            this.Cursor = Cursors.SizeNESW;
                        }
                        else if (resizeDirection == ContentAlignment.TopCenter ||
                            resizeDirection == ContentAlignment.BottomCenter)
                        {
                            this.Cursor = Cursors.SizeNS;
                        }
                        else if (resizeDirection == ContentAlignment.MiddleLeft ||
                            resizeDirection == ContentAlignment.MiddleRight)
                        {
                            this.Cursor = Cursors.SizeWE;
                        }
                        break;
                    }
                }

                if (resizeDirection == ContentAlignment.MiddleCenter)
                {
                    this.Cursor = Cursors.Default;
                    foreach (var control in selectedControls)
                    {
                        if (PointInRectangle(e.Location, control.Rectangle))
                        {
                            this.Cursor = Cursors.SizeAll;
                            break;
                        }
                    }
                }

                // The hover state is fingerprinted as a sum of hash codes, so a repaint and event
                // happen only when the hovered control changes. Two different controls with equal
                // hashes would not be told apart.
                int hoveredControlsHash = 0;
                foreach (var control in hoveredControls) hoveredControlsHash += control.GetHashCode();

                hoveredControls.Clear();
                // The list is walked from the end, so the topmost painted control wins. OnPaint
                // draws the list in order, so later items appear on top.
                for (int index = controls.Count - 1; index >= 0; index--)
                {
                    var control = controls[index];
                    if (PointInRectangle(e.Location, control.Rectangle))
                    {
                        hoveredControls.Add(control);
                        break;
                    }
                }

                int newHoveredControlsHash = 0;
                foreach (var control in hoveredControls) newHoveredControlsHash += control.GetHashCode();

                if (newHoveredControlsHash != hoveredControlsHash)
                {
                    Invalidate();
                    OnOsdControlHovered(hoveredControls.Count > 0 ? hoveredControls[0] : null);
                }
            }

            if ((e.Button & MouseButtons.Left) != 0 && addModeControl == null)
            {
                Size minDragChange = SystemInformation.DragSize;
                // After a focus-induced auto-scroll, the scroll position is put back. An infinite
                // threshold then keeps this one move event from starting a drag or resize.
                if (RestoreScroll())
                {
                    // Parent scroll window has moved around when previously being handled by
                    // ScrollControlIntoView, so just skip the minimum movement required for
                    // a drag operation this time.
                    minDragChange = new Size(int.MaxValue, int.MaxValue);
                }

                // Drag or resize starts only once the pointer has moved past the system drag size.
                // This keeps a plain click from moving controls by a pixel or two.
                if (!dragMode && !resizeMode && selectedControls.Count > 0)
                {
                    if (Math.Abs(e.X - mouseDownPoint.X) > minDragChange.Width || Math.Abs(e.Y - mouseDownPoint.Y) > minDragChange.Height)
                    {
                        // resizeDirection was set on the last button-less move. MiddleCenter means
                        // no grip was under the pointer, so this starts a move instead of a
                        // resize.
                        if (resizeDirection == ContentAlignment.MiddleCenter)
                        {
                            Cursor = Cursors.SizeAll;
                            dragMode = true;
                        }
                        else
                        {
                            resizeMode = true;
                        }

                        // Start positions and sizes are taken once, when the gesture begins. Every
                        // later move is applied to these, not added up, so rounding errors do not
                        // build up.
                        foreach (var control in selectedControls)
                        {
                            control.OrigLocation = control.Location;
                            control.OrigSize = control.Size;
                        }
                    }
                }

                Size moveSize = new Size(e.Location - new Size(mouseDownPoint));
                // Widescreen mode draws X stretched by 4/3 in OnPaint, so horizontal mouse deltas
                // are divided by the same factor to get OSD pixels. At zoom 2 with widescreen, a
                // 32 px mouse move gives 32 / (2 * 1.3333) = 12 OSD pixels.
                moveSize.Width = (int)Math.Round(moveSize.Width / (zoomFactor * (widescreenSimulation ? 1.3333334f : 1)));
                moveSize.Height = (int)Math.Round(moveSize.Height / zoomFactor);

                if (dragMode)
                {
                    snapToControlsX.Clear();
                    snapToControlsY.Clear();

                    // Holding Shift turns off snapping for this move.
                    if (!IsShiftKeyDown && mouseDownControl != null)
                    {
                        // Only the control under the mouse at press time drives snapping, and the
                        // whole selection then follows the same offset. Width and height less one
                        // give the inclusive right and bottom pixels.
                        Rectangle snapBaseRect = new Rectangle(mouseDownControl.OrigLocation + moveSize,
                            new Size(mouseDownControl.Width - 1, mouseDownControl.Height - 1));

                        int snapDistanceX = int.MaxValue, snapDistanceY = int.MaxValue;
                        Size snapMoveSize = moveSize;

                        // Check all yet unselected controls for snap
                        foreach (var control in controls)
                        {
                            // Selected controls move together, so only the ones that stay still
                            // are snap targets.
                            if (!selectedControls.Contains(control))
                            {
                                DoSnap(control, false,
                                    new int[] { snapBaseRect.Left, snapBaseRect.Right },
                                    new int[] { control.Left, control.Right },
                                    ref snapDistanceX, snapToControlsX, ref snapMoveSize, moveSize);

                                DoSnap(control, true,
                                    new int[] { snapBaseRect.Top, snapBaseRect.Bottom },
                                    new int[] { control.Top, control.Bottom },
                                    ref snapDistanceY, snapToControlsY, ref snapMoveSize, moveSize);
                            }
                        }

                        // The snapped offset is used for this move only. The next mouse event
                        // starts again from the raw pointer delta.
                        moveSize = snapMoveSize;
                    }

                    foreach (var control in selectedControls)
                    {
                        control.Location = control.OrigLocation + moveSize;
                    }
                }

                if (resizeMode)
                {
                    bool resizeX = Common.IsLeft(resizeDirection) || Common.IsRight(resizeDirection);
                    bool resizeY = Common.IsTop(resizeDirection) || Common.IsBottom(resizeDirection);
                    // Snap lists are cleared only on the axes being resized, so marks for an axis
                    // that isn't changing stay as they were.
                    if (resizeX) snapToControlsX.Clear();
                    if (resizeY) snapToControlsY.Clear();

                    if (!IsShiftKeyDown && mouseDownControl != null)
                    {
                        // Snapping in resize tests only the edge being dragged, using the resized
                        // rectangle of the control under the pointer.
                        Rectangle snapBaseRect = GetResizedControlRect(mouseDownControl, moveSize);
                        snapBaseRect.Width -= 1;
                        snapBaseRect.Height -= 1;

                        int snapDistanceX = int.MaxValue, snapDistanceY = int.MaxValue;
                        Size snapMoveSize = moveSize;

                        // Check all yet unselected controls for snap
                        foreach (var control in controls)
                        {
                            if (!selectedControls.Contains(control))
                            {
                                if (resizeX)
                                {
                                    DoSnap(control, false,
                                        new int[] { Common.IsLeft(resizeDirection) ? snapBaseRect.Left : snapBaseRect.Right },
                                        new int[] { control.Left, control.Right },
                                        ref snapDistanceX, snapToControlsX, ref snapMoveSize, moveSize);
                                }
                                if (resizeY)
                                {
                                    DoSnap(control, true,
                                        new int[] { Common.IsTop(resizeDirection) ? snapBaseRect.Top : snapBaseRect.Bottom },
                                        new int[] { control.Top, control.Bottom },
                                        ref snapDistanceY, snapToControlsY, ref snapMoveSize, moveSize);
                                }
                            }
                        }

                        moveSize = snapMoveSize;
                    }

                    foreach (var control in selectedControls)
                    {
                        // Each selected control is resized from its own original rectangle with
                        // the same delta, so several controls resize in step.
                        Rectangle rect = GetResizedControlRect(control, moveSize);
                        ApplyControlRect(control, rect);
                    }
                }
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// For mouse dragging, check if any controls should be snapped to another control
        /// edge/border.
        /// </summary>
        /// <param name="control">A potential snap target.</param>
        /// <param name="vertical">If the check is for horizontal (false) or vertical (true) snapping.</param>
        /// <param name="newRectPos">
        /// The source positions of control which is being dragged. For horizontal, left and right;
        /// for vertical, top and bottom.
        /// </param>
        /// <param name="snapControlPos">
        /// The target positions. For horizontal, left and right; for vertical, top and bottom.
        /// </param>
        /// <param name="snapDistance">
        /// The distance needed to be snapped, if matching. Must be initialized to a value like
        /// int.MaxValue before calling this method. Will be updated as well.
        /// </param>
        /// <param name="snapToControls">
        /// The collection that contains the other controls that are to be snapped to, or a new
        /// collection, whichever fits.
        /// </param>
        /// <param name="snapMoveSize">The newly changed moveSize value to apply.</param>
        /// <param name="moveSize">The source moveSize value to test.</param>
        private void DoSnap(OsdControl control, bool vertical,
            int[] newRectPos, int[] snapControlPos, ref int snapDistance,
            List<OsdControl> snapToControls, ref Size snapMoveSize, Size moveSize)
        {
            foreach (int newPos in newRectPos)
            {
                foreach (int snapPos in snapControlPos)
                {
                    int distance = Math.Abs(newPos - snapPos);
                    // A snap only applies within 9 OSD pixels, and the closest candidate replaces
                    // earlier ones. A candidate at the same distance is added to the marker list
                    // without changing the offset.
                    if (distance < 10 && distance < snapDistance)
                    {
                        if (!vertical)
                        {
                            // The offset moves the tested edge exactly onto the target edge. For
                            // example, edge 103 near target 100 with a raw move of 20 becomes a
                            // move of 17.
                            snapMoveSize.Width = moveSize.Width + snapPos - newPos;
                        }
                        else
                        {
                            snapMoveSize.Height = moveSize.Height + snapPos - newPos;
                        }
                        snapDistance = distance;
                        snapToControls.Clear();
                        snapToControls.Add(control);
                    }
                    else if (distance == snapDistance)
                    {
                        snapToControls.Add(control);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the resized rectangle for a control after applying the given move size.
        /// </summary>
        /// <param name="control">The control to resize.</param>
        /// <param name="moveSize">The size to apply to the orig size, the mouse position change.</param>
        /// <returns>The resized rectangle.</returns>
        private Rectangle GetResizedControlRect(OsdControl control, Size moveSize)
        {
            Rectangle rect = control.Rectangle;

            // Top and left resizing move the origin and shrink the size by the same delta, so the
            // opposite edge stays fixed. Bottom and right resizing only change the size.
            if (Common.IsTop(resizeDirection))
            {
                Point origLocation = control.OrigLocation;
                rect.Y = origLocation.Y + moveSize.Height;
                Size origSize = control.OrigSize;
                rect.Height = origSize.Height - moveSize.Height;
                EnsureControlHeightTop(ref rect);
            }
            else if (Common.IsBottom(resizeDirection))
            {
                Size origSize = control.OrigSize;
                rect.Height = origSize.Height + moveSize.Height;
                EnsureControlHeightBottom(ref rect);
            }

            if (Common.IsLeft(resizeDirection))
            {
                rect.X = control.OrigLocation.X + moveSize.Width;
                Size origSize = control.OrigSize;
                rect.Width = origSize.Width - moveSize.Width;
                EnsureControlWidthLeft(ref rect);
            }
            else if (Common.IsRight(resizeDirection))
            {
                rect.Width = control.OrigSize.Width + moveSize.Width;
                EnsureControlWidthRight(ref rect);
            }

            return rect;
        }

        /// <summary>
        /// Applies the rectangle position and size to a control, without updating the
        /// property grid again and again for each property change. Position and size
        /// changes will only happen and update the property grid if real changes are chosen.
        /// </summary>
        /// <param name="control">The control to apply.</param>
        /// <param name="rect">The rectangle to use.</param>
        private void ApplyControlRect(OsdControl control, Rectangle rect)
        {
            // Each property is assigned only when it actually changes. Every assignment can raise
            // a property change, which updates the grid and repaints.
            if (control.Left != rect.Left) control.Left = rect.Left;
            if (control.Top != rect.Top) control.Top = rect.Top;
            if (control.Width != rect.Width) control.Width = rect.Width;
            if (control.Height != rect.Height) control.Height = rect.Height;
        }

        /// <summary>
        /// Checks the resize rectangle width, and adapts it to the min width, keeping
        /// the fixed right edge.
        /// </summary>
        /// <param name="rect">The rectangle to check.</param>
        private void EnsureControlWidthLeft(ref Rectangle rect)
        {
            if (rect.Width < 1)
            {
                // Width is clamped to 1 while the right edge stays where it was. For example, a
                // width of -3 moves X back by 4 and sets the width to 1.
                rect.X += rect.Width - 1;
                rect.Width = 1;
            }
        }

        /// <summary>
        /// Checks the resize rectangle width, and adapts it to the min width, keeping
        /// the fixed left edge.
        /// </summary>
        /// <param name="rect">The rectangle to check.</param>
        private void EnsureControlWidthRight(ref Rectangle rect)
        {
            if (rect.Width < 1)
            {
                rect.Width = 1;
            }
        }

        /// <summary>
        /// Checks the resize rectangle height, and adapts it to the min height, keeping
        /// the fixed bottom edge.
        /// </summary>
        /// <param name="rect">The rectangle to check.</param>
        private void EnsureControlHeightTop(ref Rectangle rect)
        {
            if (rect.Height < 1)
            {
                // Same as the width case: the height is clamped to 1 and the bottom edge stays
                // fixed.
                rect.Y += rect.Height - 1;
                rect.Height = 1;
            }
        }

        /// <summary>
        /// Checks the resize rectangle height, and adapts it to the min height, keeping
        /// the fixed top edge.
        /// </summary>
        /// <param name="rect">The rectangle to check.</param>
        private void EnsureControlHeightBottom(ref Rectangle rect)
        {
            if (rect.Height < 1)
            {
                rect.Height = 1;
            }
        }

        /// <summary>
        /// Stops dragging/resizing when mouse is released.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragMode && e.Button == MouseButtons.Left)
            {
                this.Cursor = Cursors.Default;
                dragMode = false;
            }
            if (resizeMode && e.Button == MouseButtons.Left)
            {
                this.Cursor = Cursors.Default;
                resizeMode = false;
            }

            // Snap markers are cleared on any button release, not just the left one, so no stale
            // guides are left on screen.
            if (snapToControlsX.Count > 0 || snapToControlsY.Count > 0)
            {
                snapToControlsX.Clear();
                snapToControlsY.Clear();
                Invalidate();
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Restores the previous scroll position of the parent scroll window, if the
        /// parent window has moved around for automatically scrolling the canvas to make
        /// the focused control visible. Such scrolling could eventually trigger a drag
        /// operation if the user accidentally moves a control a few pixels.
        /// </summary>
        /// <returns>If the scroll position was different.</returns>
        private bool RestoreScroll()
        {
            Point newScrollPos = new Point();
            // AutoScrollPosition reads back as negative values but has to be set with positive
            // ones, so the saved position is negated before it is restored.
            newScrollPos.X = -scrollPos.X;
            newScrollPos.Y = -scrollPos.Y;
            var parent = Parent as ScrollableControl;
            if (parent != null && parent.AutoScrollPosition != scrollPos)
            {
                parent.AutoScrollPosition = newScrollPos;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Selects an OSD control on mouse down, or adds a new one if in add mode.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                // The press point is saved for both buttons. Drag thresholds and the Space-key
                // cycling through overlapping controls both use it.
                mouseDownPoint = e.Location;
                var scrollParent = Parent as ScrollableControl;
                if (scrollParent != null)
                {
                    // The scroll position is saved at press time, so RestoreScroll can undo any
                    // auto-scroll that happens later in this gesture.
                    scrollPos = scrollParent.AutoScrollPosition;
                }

                if (addModeControl == null)
                {
                    bool hadSelection = selectedControls.Count > 0;
                    mouseDownControl = null;

                    // Check if the event is on a selected control to cancel selecting and/or
                    // starting drag mode
                    bool cancelSelect = false;
                    // A press on an already selected control or on a resize grip keeps the current
                    // selection, so a multi-selection can be dragged as a group.
                    foreach (var control in selectedControls)
                    {
                        if (PointInRectangle(e.Location, control.Rectangle))
                        {
                            cancelSelect = true;
                            mouseDownControl = control;
                            break;
                        }
                    }
                    foreach (var resizeGrip in resizeGrips)
                    {
                        if (PointInRectangle(e.Location, resizeGrip.Rectangle))
                        {
                            cancelSelect = true;
                            mouseDownControl = resizeGrip.Control;
                            break;
                        }
                    }

                    bool ctrl = IsCtrlKeyDown;

                    // A plain click with no Ctrl starts a fresh selection. Ctrl keeps the
                    // selection and adds or removes controls.
                    if (!ctrl && !cancelSelect) selectedControls.Clear();

                    for (int index = controls.Count - 1; index >= 0; index--)
                    {
                        var control = controls[index];
                        if (PointInRectangle(e.Location, control.Rectangle))
                        {
                            // Mouse down hit this control, so mouse move will apply to this control.
                            // Will always end in a Resetselection call, except cancelSelect=true and
                            // mouseDownControl is a selected control and ctrl is not pressed.

                            if (!selectedControls.Contains(control))
                            {
                                // If the press is on a selected control or grip and Ctrl is not
                                // held, the unselected control on top is not added. The press then
                                // drags the existing selection.
                                if (!cancelSelect || ctrl)
                                {
                                    selectedControls.Add(control);
                                    mouseDownControl = control;
                                    break;
                                }
                            }
                            else if (ctrl)
                            {
                                // Ctrl-click on a selected control deselects it and leaves
                                // mouseDownControl as found above.
                                selectedControls.Remove(control);
                                break;
                            }

                            break;
                        }
                    }

                    // The event is raised if anything is selected now or was selected before. A
                    // click on empty space with nothing selected raises no event.
                    if (selectedControls.Count > 0 || hadSelection)
                    {
                        OnSelectionChanged();
                        Invalidate();
                    }
                }
            }

            if (e.Button == MouseButtons.Left && addModeControl != null)
            {
                OsdControl newControl = null;
                switch (addModeControl)
                {
                    case "button":
                        newControl = new OsdButton();
                        ((OsdButton)newControl).UpdateFrom(OsdButton.DefaultButton);
                        break;
                    case "checkmark":
                        newControl = new OsdCheckMark();
                        ((OsdCheckMark)newControl).UpdateFrom(OsdCheckMark.DefaultCheckMark);
                        break;
                    case "iconbutton":
                        newControl = new OsdIconButton();
                        ((OsdIconButton)newControl).UpdateFrom(OsdIconButton.DefaultIconButton);
                        break;
                    case "image":
                        newControl = new OsdImage();
                        ((OsdImage)newControl).UpdateFrom(OsdImage.DefaultImage);
                        break;
                    case "label":
                        newControl = new OsdLabel();
                        ((OsdLabel)newControl).UpdateFrom(OsdLabel.DefaultLabel);
                        break;
                    case "listbox":
                        newControl = new OsdListBox();
                        ((OsdListBox)newControl).UpdateFrom(OsdListBox.DefaultListBox);
                        break;
                    case "menu":
                        newControl = new OsdMenu();
                        ((OsdMenu)newControl).UpdateFrom(OsdMenu.DefaultMenu);
                        break;
                    case "numinput":
                        newControl = new OsdNumInput();
                        ((OsdNumInput)newControl).UpdateFrom(OsdNumInput.DefaultNumInput);
                        break;
                    case "progress":
                        newControl = new OsdProgress();
                        ((OsdProgress)newControl).UpdateFrom(OsdProgress.DefaultProgress);
                        break;
                    case "selectbutton":
                        newControl = new OsdSelectButton();
                        ((OsdSelectButton)newControl).UpdateFrom(OsdSelectButton.DefaultSelectButton);
                        break;
                    case "slider":
                        newControl = new OsdSlider();
                        ((OsdSlider)newControl).UpdateFrom(OsdSlider.DefaultSlider);
                        break;
                    case "spincontrol":
                        newControl = new OsdSpinControl();
                        ((OsdSpinControl)newControl).UpdateFrom(OsdSpinControl.DefaultSpinControl);
                        break;
                    case "textbox":
                        newControl = new OsdTextBox();
                        ((OsdTextBox)newControl).UpdateFrom(OsdTextBox.DefaultTextBox);
                        break;
                    case "thumbnailpanel":
                        newControl = new OsdThumbnailPanel();
                        ((OsdThumbnailPanel)newControl).UpdateFrom(OsdThumbnailPanel.DefaultThumbnailPanel);
                        break;
                    case "tickprogress":
                        newControl = new OsdTickProgress();
                        ((OsdTickProgress)newControl).UpdateFrom(OsdTickProgress.DefaultTickProgress);
                        break;
                    case "togglebutton":
                        newControl = new OsdToggleButton();
                        ((OsdToggleButton)newControl).UpdateFrom(OsdToggleButton.DefaultToggleButton);
                        break;
                    case "videowindow":
                        newControl = new OsdVideoWindow();
                        // The video window has no default template to copy from, so it gets a
                        // fixed starting size.
                        newControl.Size = new Size(50, 50);
                        break;
                }

                if (newControl != null)
                {
                    // New controls are at least 16 by 16 OSD pixels, so they can be seen and
                    // grabbed.
                    if (newControl.Width < 16) newControl.Width = 16;
                    if (newControl.Height < 16) newControl.Height = 16;
                    // The new control is centred on the click point in OSD coordinates, using the
                    // same scaling as the hit test. newControl.Width / 2 is integer division.
                    newControl.Left = (int)Math.Round(e.X / (zoomFactor * (widescreenSimulation ? 1.3333334f : 1)) - newControl.Width / 2);
                    newControl.Top = (int)Math.Round(e.Y / zoomFactor - newControl.Height / 2);

                    // The control is only passed to the event here. It is not added to the list in
                    // this method.
                    OnOsdControlAdded(newControl);
                }
            }

            if (e.Button == MouseButtons.Right && ContextMenuStrip != null)
            {
                ContextMenuStrip.Show(this, e.Location);
            }

            base.OnMouseDown(e);
        }

        #endregion

        #region Keyboard events

        /// <summary>
        /// Determines whether the specified key is a regular input key or a special key
        /// that requires preprocessing.
        /// </summary>
        /// <param name="keyData">Key to check.</param>
        /// <returns>True if key is regular input; otherwise false.</returns>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                // Shift with an arrow key is also declared as input, so Shift+arrow reaches
                // OnKeyDown for 10 pixel steps instead of moving focus.
                case Keys.Left | Keys.Shift:
                case Keys.Up | Keys.Shift:
                case Keys.Right | Keys.Shift:
                case Keys.Down | Keys.Shift:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Handles up, down, left, right keys to move controls in 1 pixel steps.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left && !e.Alt && !e.Control)
            {
                if (selectedControls.Count > 0)
                {
                    foreach (var control in selectedControls)
                    {
                        control.Left -= e.Shift ? 10 : 1;
                    }
                }
                // The key is marked handled even with no selection, so arrows never move focus
                // away from the canvas.
                e.SuppressKeyPress = e.Handled = true;
            }
            else if (e.KeyCode == Keys.Right && !e.Alt && !e.Control)
            {
                if (selectedControls.Count > 0)
                {
                    foreach (var control in selectedControls)
                    {
                        control.Left += e.Shift ? 10 : 1;
                    }
                }
                e.SuppressKeyPress = e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up && !e.Alt && !e.Control)
            {
                if (selectedControls.Count > 0)
                {
                    foreach (var control in selectedControls)
                    {
                        control.Top -= e.Shift ? 10 : 1;
                    }
                }
                e.SuppressKeyPress = e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down && !e.Alt && !e.Control)
            {
                if (selectedControls.Count > 0)
                {
                    foreach (var control in selectedControls)
                    {
                        control.Top += e.Shift ? 10 : 1;
                    }
                }
                e.SuppressKeyPress = e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape && !e.Alt && !e.Control && !e.Shift)
            {
                if (addModeControl != null)
                {
                    SetAddMode(null);
                    // A null argument tells listeners that add mode was cancelled without adding a
                    // control.
                    OnOsdControlAdded(null);
                }
                else if (selectedControls.Count > 0)
                {
                    selectedControls.Clear();
                    Invalidate();
                    OnSelectionChanged();
                }
                e.SuppressKeyPress = e.Handled = true;
            }
            else if (e.KeyCode == Keys.Space && !e.Alt && !e.Control)
            {
                if (selectedControls.Count == 1)
                {
                    // FindIndex compares references, so this finds the selected instance itself.
                    int index = controls.FindIndex(other => other == selectedControls[0]);
                    bool found = false;
                    // Space walks backward through the list, that is, downward in paint order.
                    // Shift+Space walks forward.
                    int sign = e.Shift ? 1 : -1;

                    // The loop wraps around with Mod and stops when it gets back to the start
                    // index, so each other control is tried once. A single control gives no match
                    // and a beep.
                    for (int index2 = Mod(index + sign, controls.Count);
                        index2 != index; index2 = Mod(index2 + sign, controls.Count))
                    {
                        OsdControl otherControl = controls[index2];
                        Rectangle rect = otherControl.Rectangle;
                        // The candidate must lie within 10 OSD pixels of the last press point.
                        // This cycles through controls stacked under where the user clicked.
                        rect.Inflate(10, 10);
                        if (PointInRectangle(mouseDownPoint, rect))
                        {
                            found = true;
                            selectedControls.Clear();
                            selectedControls.Add(otherControl);
                            Invalidate();
                            OnSelectionChanged();
                            break;
                        }
                    }

                    if (!found)
                    {
                        // Return to the original selection, and tell the user there is no such other control
                        SystemSounds.Beep.Play();
                    }
                }
                e.SuppressKeyPress = e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        private static int Mod(int dividend, int divisor)
        {
            // Mod always returns a value in the range 0 to divisor - 1, even for a negative
            // dividend. For example, Mod(-1, 5) is 4. The C# % operator would give -1.
            if (divisor <= 0) throw new ArgumentOutOfRangeException("divisor", "The divisor cannot be zero or negative.");
            int mod = dividend % divisor;
            if (mod < 0) mod += divisor;
            return mod;
        }

        /// <summary>
        /// Forwards all pressed keys to the property grid.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Pass keys to the property grid automatically
            if (propertyGrid != null && e.KeyChar > ' ')
            {
                // Focus moves to the grid first, so the simulated typing lands in the grid and not
                // back in the canvas.
                propertyGrid.Focus();
                Input.Type(e.KeyChar.ToString());
                e.Handled = true;
            }

            base.OnKeyPress(e);
        }

        #endregion

        /// <summary>
        /// Switch to a focus state, which has a highlighted selection mark.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Invalidate();
        }

        /// <summary>
        /// Switch to an unfocused state, without a highlighted selection mark.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Invalidate();
        }

        /// <summary>
        /// Sets the OSD canvas to a mode leading to adding a new control with the given type.
        /// </summary>
        /// <param name="controlType">The control type to add, or null to cancel add mode.</param>
        public void SetAddMode(string controlType)
        {
            // An empty string is treated the same as null and turns add mode off.
            if (controlType == "") controlType = null;
            addModeControl = controlType;

            if (addModeControl != null)
            {
                // Entering add mode clears the selection, so grips and drag state can't clash with
                // placing a new control.
                ResetSelection(new OsdControl[] { });
                Cursor = Cursors.UpArrow;
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }

        #region Event firing methods

        /// <summary>
        /// Fires the <see cref="SelectionChanged"/> event.
        /// </summary>
        protected void OnSelectionChanged()
        {
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires the <see cref="ObjectPropertyChanged"/> event.
        /// </summary>
        protected void OnObjectPropertyChanged()
        {
            if (ObjectPropertyChanged != null) ObjectPropertyChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires the <see cref="ObjectPropertyChanged2"/> event.
        /// </summary>
        protected void OnObjectPropertyChanged2()
        {
            if (ObjectPropertyChanged2 != null) ObjectPropertyChanged2(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires the <see cref="OsdControlHovered"/> event.
        /// </summary>
        /// <param name="control"></param>
        protected void OnOsdControlHovered(OsdControl control)
        {
            if (OsdControlHovered != null) OsdControlHovered(this, new OsdCanvasControlEventArgs(control));
        }

        /// <summary>
        /// Fires the <see cref="OsdControlAdded"/> event.
        /// </summary>
        /// <param name="control"></param>
        protected void OnOsdControlAdded(OsdControl control)
        {
            if (OsdControlAdded != null) OsdControlAdded(this, new OsdCanvasControlEventArgs(control));
        }

        #endregion

        #region Event handlers of OSD control collection

        /// <summary>
        /// Event handler for when the OSD control collection is modified, to ensure that
        /// the selection is correct.
        /// </summary>
        private void ItemsChanged()
        {
            // The list is copied with ToArray, so removing items is safe while looping. The event
            // fires once for each removed control.
            foreach (var control in selectedControls.ToArray())
            {
                if (!controls.Contains(control))
                {
                    selectedControls.Remove(control);
                    OnSelectionChanged();
                }
            }

            foreach (var control in hoveredControls.ToArray())
            {
                if (!controls.Contains(control))
                {
                    hoveredControls.Remove(control);
                    OnOsdControlHovered(null);
                }
            }

            this.Invalidate();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // These properties affect text shown elsewhere, such as the tree labels, so they also
            // raise the second event.
            if (e.PropertyName == "ControlID" || e.PropertyName == "Description" ||
                e.PropertyName == "Label" || e.PropertyName == "FileName" || e.PropertyName == "Text")
            {
                OnObjectPropertyChanged();
                OnObjectPropertyChanged2();
            }
            else
            {
                OnObjectPropertyChanged();
            }
            Invalidate();
        }

        private void Item_PaintRequested(object sender, EventArgs e)
        {
            Invalidate();
        }

        #endregion

        /// <summary>
        /// Checks if a point lies within a rectangle taking the scale factor into account.
        /// </summary>
        /// <param name="p">The position in the form's coordinate system.</param>
        /// <param name="rect">The rectangle in the OSD canvas coordinate space (not scaled).</param>
        /// <returns>If the point lies inside the rectangle with respect to scaling.</returns>
        private bool PointInRectangle(Point p, Rectangle rect)
        {
            // This maps screen coordinates back to OSD space with the same X and Y scaling as
            // OnPaint. Every hit test must use this transform, or clicks land on the wrong control
            // when zoomed or in widescreen.
            int x = (int)Math.Round(p.X / (zoomFactor * (widescreenSimulation ? 1.3333334f : 1)));
            int y = (int)Math.Round(p.Y / zoomFactor);
            // The rectangle grows by one pixel on each side, so a click right on an edge or on a 1
            // pixel wide control still counts as a hit.
            rect.Inflate(1, 1);
            // A zero-size rectangle is used as the point. Together with the inflated target
            // rectangle, this gives an inclusive hit test.
            return rect.IntersectsWith(new Rectangle(x, y, 0, 0));
        }

        #region Painting

        /// <summary>
        /// Paints a transparent/checkerboard background.
        /// </summary>
        /// <param name="e">The arguments of the event.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The checker tile is rounded to an even size, so its two halves are equal. At zoom
            // 1.25 this gives round(12.5) * 2 = 24 pixels. A zoom below 0.025 gives size 0, and
            // the Bitmap constructor throws.
            int size = (int)Math.Round(20 * zoomFactor / 2) * 2;

            using (var canvas = new Bitmap(size, size))
            {
                for (int x = 0; x < canvas.Width; x++)
                {
                    for (int y = 0; y < canvas.Height; y++)
                    {
                        if (x < canvas.Width / 2 && y < canvas.Height / 2 ||
                            x >= canvas.Width / 2 && y >= canvas.Height / 2)
                        {
                            canvas.SetPixel(x, y, backColor1);
                        }
                        else
                        {
                            canvas.SetPixel(x, y, backColor2);
                        }
                    }
                }

                using (var brush = new TextureBrush(canvas))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(new Point(), ClientSize));
                }
            }

            if (backgroundImage != null)
            {
                // The transform set here for the background image is undone afterwards, because
                // OnPaint may get the same Graphics and sets its own scale.
                GraphicsState state = e.Graphics.Save();
                e.Graphics.ScaleTransform(zoomFactor * (widescreenSimulation ? 1.3333334f : 1), zoomFactor);
                Rectangle rect = new Rectangle(new Point(), backgroundImage.Size);
                e.Graphics.DrawImage(backgroundImage, rect, rect, GraphicsUnit.Pixel);
                e.Graphics.Restore(state);
            }
        }

        /// <summary>
        /// Paints OSD controls and additional indicators.
        /// </summary>
        /// <param name="pe">The arguments of the event.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // All OSD drawing is in unscaled OSD coordinates. Zoom and the 4/3 widescreen stretch
            // come only from this transform.
            pe.Graphics.ScaleTransform(zoomFactor * (widescreenSimulation ? 1.3333334f : 1), zoomFactor);

            // Paint controls
            foreach (var control in controls)
            {
                control.Paint(pe.Graphics);
            }

            // Highlight hovered control
            using (var brush = new Pen(Color.FromArgb(128, Color.White)))
            {
                foreach (var control in hoveredControls)
                {
                    // The hover frame is one pixel smaller than the control, so it sits on the
                    // control's last inclusive pixels.
                    brush.DashStyle = DashStyle.Dot;
                    pe.Graphics.DrawRectangle(brush, control.Left, control.Top,
                        control.Width - 1, control.Height - 1);
                }
            }

            if (highlightControlIDs)
            {
                // Show control IDs
                pe.Graphics.ResetTransform();
                foreach (var control in controls)
                {
                    string text = control.ControlID.ToString(CultureInfo.InvariantCulture);
                    Size size = TextRenderer.MeasureText(pe.Graphics, text, Font);
                    Rectangle rect = new Rectangle(control.Location + new Size(2, 2), size);
                    rect.X = (int)Math.Round(rect.X * zoomFactor * (widescreenSimulation ? 1.3333334f : 1));
                    rect.Y = (int)Math.Round(rect.Y * zoomFactor);
                    rect.Width -= 2;

                    using (var brush = new SolidBrush(SystemColors.Window))
                    {
                        pe.Graphics.FillRectangle(brush, rect);
                    }
                    using (var pen = new Pen(SystemColors.WindowText))
                    {
                        pe.Graphics.DrawRectangle(pen, new Rectangle(rect.Location, new Size(rect.Width - 1, rect.Height - 1)));
                    }

                    TextRenderer.DrawText(pe.Graphics, text, Font, rect, SystemColors.WindowText,
                        TextFormatFlags.NoClipping | TextFormatFlags.SingleLine);
                }

                // The scale is set again, so the arrows, snap markers and grips after this still
                // draw in OSD coordinates.
                pe.Graphics.ScaleTransform(zoomFactor * (widescreenSimulation ? 1.3333334f : 1), zoomFactor);
            }

            // Draw navigation arrows between references
            if (highlightNavigation)
            {
                Dictionary<int, OsdControl> ids = new Dictionary<int, OsdControl>();
                foreach (var control in controls)
                {
                    // If several controls share an ID, the first one in the list is used as the
                    // arrow target.
                    if (!ids.ContainsKey(control.ControlID)) ids.Add(control.ControlID, control);
                }

                var smoothing = pe.Graphics.SmoothingMode;
                pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Pen width and arrow length are divided by zoom, so they keep a constant screen
                // size. For example, at zoom 2 the pen is 1 OSD pixel wide, which is still 2 on
                // screen.
                float penWidth = 2 / zoomFactor;
                int lineDistance = (int)(10 / zoomFactor);

                foreach (var control in controls)
                {
                    // Assumes that only a menu can have navigation references because currently
                    // only a menu can be focused, has multiple controls and also overlaps other
                    // controls.
                    var navigatableControl = control as INavigatableOsdControl;
                    if (navigatableControl != null)
                    {
                        var color1 = Color.DarkOrange;
                        var color2 = Color.MediumVioletRed;

                        // Arrows of controls that are not hovered are drawn at low alpha, so the
                        // hovered control's links stand out.
                        if (!hoveredControls.Contains(control))
                        {
                            color1 = Color.FromArgb(64, color1);
                            color2 = Color.FromArgb(64, color2);
                        }

                        using (var pen = new Pen(color1, penWidth))
                        {
                            using (var stubPen = new Pen(color2, penWidth))
                            {
                                using (var arrow = new GraphicsPath())
                                {
                                    arrow.AddLine(-2, 0, 2, 0);
                                    var cap = new CustomLineCap(null, arrow);
                                    var arrowCap = new AdjustableArrowCap(5, 5, true);
                                    pen.CustomEndCap = arrowCap;
                                    stubPen.CustomEndCap = cap;

                                    Point p1, p2;
                                    OsdControl targetControl;

                                    // int.MinValue means no reference in this direction. An ID not
                                    // found on the canvas gets a short stub line with a flat cap,
                                    // in the second color.
                                    if (navigatableControl.ControlUp != int.MinValue)
                                    {
                                        // Up and down arrows start at different thirds of the
                                        // width, and left and right at different thirds of the
                                        // height. This keeps two-way links between neighbours from
                                        // drawing on top of each other.
                                        p1 = new Point(control.Left + control.Width / 3, control.Top + control.Height / 40 + 4);
                                        if (ids.TryGetValue(navigatableControl.ControlUp, out targetControl))
                                        {
                                            p2 = new Point(targetControl.Left + targetControl.Width / 3, targetControl.Bottom - targetControl.Height / 40 - 4);
                                            pe.Graphics.DrawLine(pen, p1, p2);
                                        }
                                        else
                                        {
                                            p2 = new Point(control.Left + control.Width / 3, control.Top - lineDistance);
                                            pe.Graphics.DrawLine(stubPen, p1, p2);
                                        }
                                    }
                                    if (navigatableControl.ControlDown != int.MinValue)
                                    {
                                        p1 = new Point(control.Right - control.Width / 3, control.Bottom - control.Height / 40 - 4);
                                        if (ids.TryGetValue(navigatableControl.ControlDown, out targetControl))
                                        {
                                            p2 = new Point(targetControl.Right - targetControl.Width / 3, targetControl.Top + targetControl.Height / 40 + 4);
                                            pe.Graphics.DrawLine(pen, p1, p2);
                                        }
                                        else
                                        {
                                            p2 = new Point(control.Right - control.Width / 3, control.Bottom + lineDistance);
                                            pe.Graphics.DrawLine(stubPen, p1, p2);
                                        }
                                    }
                                    if (navigatableControl.ControlLeft != int.MinValue)
                                    {
                                        p1 = new Point(control.Left + control.Width / 40 + 4, control.Top + control.Height / 3);
                                        if (ids.TryGetValue(navigatableControl.ControlLeft, out targetControl))
                                        {
                                            p2 = new Point(targetControl.Right - targetControl.Width / 40 - 4, targetControl.Top + targetControl.Height / 3);
                                            pe.Graphics.DrawLine(pen, p1, p2);
                                        }
                                        else
                                        {
                                            p2 = new Point(control.Left - lineDistance, control.Top + control.Height / 3);
                                            pe.Graphics.DrawLine(stubPen, p1, p2);
                                        }
                                    }
                                    if (navigatableControl.ControlRight != int.MinValue)
                                    {
                                        p1 = new Point(control.Right - control.Width / 40 - 4, control.Bottom - control.Height / 3);
                                        if (ids.TryGetValue(navigatableControl.ControlRight, out targetControl))
                                        {
                                            p2 = new Point(targetControl.Left + targetControl.Width / 40 + 4, targetControl.Bottom - targetControl.Height / 3);
                                            pe.Graphics.DrawLine(pen, p1, p2);
                                        }
                                        else
                                        {
                                            p2 = new Point(control.Right + lineDistance, control.Bottom - control.Height / 3);
                                            pe.Graphics.DrawLine(stubPen, p1, p2);
                                        }
                                    }

                                    cap.Dispose();
                                    arrowCap.Dispose();
                                }
                            }
                        }
                    }
                }

                pe.Graphics.SmoothingMode = smoothing;
            }

            if (dragMode || resizeMode)
            {
                if (mouseDownControl != null)
                {
                    // Draw snap markers when dragging or resizing
                    using (var pen = new Pen(Color.FromArgb(192, Color.Turquoise)))
                    {
                        foreach (var control in snapToControlsX)
                        {
                            // Markers are drawn only for edges that now match exactly, spanning
                            // both controls. A candidate in the list that doesn't line up is
                            // skipped.
                            if (mouseDownControl.Left == control.Left) pe.Graphics.DrawLine(pen,
                                control.Left, Math.Min(mouseDownControl.Top, control.Top),
                                control.Left, Math.Max(mouseDownControl.Bottom, control.Bottom) - 1);

                            if (mouseDownControl.Right == control.Right) pe.Graphics.DrawLine(pen,
                                control.Right, Math.Min(mouseDownControl.Top, control.Top),
                                control.Right, Math.Max(mouseDownControl.Bottom, control.Bottom) - 1);

                            if (mouseDownControl.Left == control.Right) pe.Graphics.DrawLine(pen,
                                control.Right, Math.Min(mouseDownControl.Top, control.Top),
                                control.Right, Math.Max(mouseDownControl.Bottom, control.Bottom) - 1);

                            if (mouseDownControl.Right == control.Left) pe.Graphics.DrawLine(pen,
                                control.Left, Math.Min(mouseDownControl.Top, control.Top),
                                control.Left, Math.Max(mouseDownControl.Bottom, control.Bottom) - 1);
                        }
                        foreach (var control in snapToControlsY)
                        {
                            if (mouseDownControl.Top == control.Top) pe.Graphics.DrawLine(pen,
                                Math.Min(mouseDownControl.Left, control.Left), control.Top,
                                Math.Max(mouseDownControl.Right, control.Right) - 1, control.Top);

                            if (mouseDownControl.Bottom == control.Bottom) pe.Graphics.DrawLine(pen,
                                Math.Min(mouseDownControl.Left, control.Left), control.Bottom,
                                Math.Max(mouseDownControl.Right, control.Right) - 1, control.Bottom);

                            if (mouseDownControl.Top == control.Bottom) pe.Graphics.DrawLine(pen,
                                Math.Min(mouseDownControl.Left, control.Left), control.Bottom,
                                Math.Max(mouseDownControl.Right, control.Right) - 1, control.Bottom);

                            if (mouseDownControl.Bottom == control.Top) pe.Graphics.DrawLine(pen,
                                Math.Min(mouseDownControl.Left, control.Left), control.Top,
                                Math.Max(mouseDownControl.Right, control.Right) - 1, control.Top);
                        }
                    }
                }
            }

            // Draw resize grip
            resizeGrips.Clear();
            foreach (var control in selectedControls)
            {
                // Grip size is divided by zoom, so grips stay about 5 screen pixels. Middle grips
                // are left out when the control is too small to hold three.
                int gripSize = (int)Math.Round(5 / zoomFactor);
                for (int x = 0; x <= 2; x++)
                {
                    for (int y = 0; y <= 2; y++)
                    {
                        if ((x != 1 || y != 1) && // Not the middle one, and
                            (x != 1 || control.Width / zoomFactor >= gripSize * 3) && // Widths and heights are
                            (y != 1 || control.Height / zoomFactor >= gripSize * 3))  // big enough for handles
                        {
                            Rectangle rect = new Rectangle();
                            switch (x)
                            {
                                // Corner grips stick out beyond the control edges, so they stay
                                // reachable even on very small controls.
                                case 0: rect.X = control.Left - gripSize + 1; break;
                                case 1: rect.X = control.Left + control.Width / 2 - gripSize / 2; break;
                                case 2: rect.X = control.Left + control.Width - 2; break;
                            }
                            switch (y)
                            {
                                case 0: rect.Y = control.Top - gripSize + 1; break;
                                case 1: rect.Y = control.Top + control.Height / 2 - gripSize / 2; break;
                                case 2: rect.Y = control.Top + control.Height - 2; break;
                            }
                            rect.Width = gripSize;
                            rect.Height = gripSize;
                            using (var brush = new SolidBrush(Focused ? Color.White : Color.Silver))
                            {
                                pe.Graphics.FillRectangle(brush, rect);
                            }
                            using (var pen = new Pen(Color.Black, 1 / zoomFactor))
                            {
                                pe.Graphics.DrawRectangle(pen, rect);
                            }
                            var align = ContentAlignment.MiddleCenter;
                            if (x == 0 && y == 0) align = ContentAlignment.TopLeft;
                            else if (x == 1 && y == 0) align = ContentAlignment.TopCenter;
                            else if (x == 2 && y == 0) align = ContentAlignment.TopRight;
                            else if (x == 0 && y == 1) align = ContentAlignment.MiddleLeft;
                            else if (x == 2 && y == 1) align = ContentAlignment.MiddleRight;
                            else if (x == 0 && y == 2) align = ContentAlignment.BottomLeft;
                            else if (x == 1 && y == 2) align = ContentAlignment.BottomCenter;
                            else if (x == 2 && y == 2) align = ContentAlignment.BottomRight;
                            // Each grip stores its resize direction and owner. OnMouseMove uses
                            // them for the cursor, and OnMouseDown uses them for the control the
                            // gesture acts on.
                            resizeGrips.Add(new ResizeGripData(rect, align, control));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This holds one resize grip as drawn in the last paint: its rectangle in OSD coordinates,
        /// the edge or corner it resizes, and the control it belongs to.
        /// </summary>
        private struct ResizeGripData
        {
            public Rectangle Rectangle;
            public ContentAlignment Direction;
            public OsdControl Control;

            public ResizeGripData(Rectangle rectangle, ContentAlignment direction, OsdControl control)
            {
                Rectangle = rectangle;
                Direction = direction;
                Control = control;
            }
        }

        #endregion
    }
}
