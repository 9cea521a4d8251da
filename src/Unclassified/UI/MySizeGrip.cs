using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Unclassified.UI
{
    /// <summary>
    /// Eine Ersatzklasse der SizeGrip-Klasse um die Größe bzw. die Position anzupassen.
    /// </summary>
    public class MySizeGrip : Control
    { 
        private System.ComponentModel.IContainer components;
        private System.Drawing.Point startMousePoint;
        private System.Drawing.Size startFormSize;
        private bool keepBottomRight;
        private int quarter = 0;
        private Form prevParent;

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob die Größengriffe ausgetauscht werden 
        /// sollen, wenn sich das Steuerelement im unteren rechten Bereich befind.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool KeepBottomRight
        {
            get
            {
                return keepBottomRight;
            }
            set
            {
                keepBottomRight = value;
                if (keepBottomRight)
                {
                    // The bottom-right anchor keeps the grip in the corner while the form resizes.
                    this.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                    Form frm = FindForm();
                    if (frm != null)
                    {
                        // Adding 1 to Top places the grip one pixel below the bottom edge of the
                        // client area.
                        Top = frm.ClientSize.Height - Height + 1;
                        Left = frm.ClientSize.Width - Width;
                        // For quarters 1 to 3 the 8x8 grip moves 8 pixels inward, so the pieces
                        // together fill the 16x16 corner.
                        if (quarter == 1)
                        {
                            Top = Top - 8;
                            Left = Left - 8;
                        }
                        if (quarter == 2)
                        {
                            Top = Top - 8;
                        }
                        if (quarter == 3)
                        {
                            Left = Left - 8;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob die Größengriffe ausgetauscht werden 
        /// sollen, wenn sich das Steuerelement im linken oberen bereich befindet.
        /// </summary>
        public int Quarter
        {
            get
            {
                return quarter;
            }
            set
            {
                quarter = value;
                if (quarter > 0)
                {
                    // A positive quarter means this grip draws one 8x8 part of the grip, so the
                    // size is halved.
                    this.Size = new Size(8, 8);
                }
                else
                {
                    this.Size = new Size(16, 16);
                }
                // Assigning the property to itself repositions the grip for the new size and
                // quarter.
                KeepBottomRight = KeepBottomRight;
            }
        }

        /// <summary>
        /// Aufrufen, wenn das Steuerelement einem anderen Steuerelement als Element 
        /// zugewiesen wird.
        /// </summary>
        /// <param name="e">Ein EventArgs-Objekt mit den Ereignisdaten.</param>
        protected override void OnParentChanged(EventArgs e)
        {
            if (prevParent != null)
            {
                // The old form's Resize handler is removed first so a reparented grip does not
                // stay subscribed to two forms.
                prevParent.Resize -= ParentForm_Resize;
            }
            base.OnParentChanged(e);
            KeepBottomRight = KeepBottomRight;
            prevParent = FindFormEx();
            if (prevParent != null)
            {
                prevParent.Resize += ParentForm_Resize;
            }
        }

        private void ParentForm_Resize(object sender, EventArgs e)
        {
            if (prevParent != null)
            {
                // The grip is hidden while the form is maximized, since resizing does not apply
                // then.
                this.Visible = prevParent.WindowState != FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Erstellt ein neues MySizeGrip-Object.
        /// </summary>
        public MySizeGrip()
        {
            this.InitializeComponent();
            this.TabStop = false;
            this.Size = new Size(16, 16);
            this.Cursor = Cursors.SizeNWSE;
        }

        /// <summary>
        /// Gibt verwaltete und nicht verwaltete Ressourcen frei.
        /// </summary>
        /// <param name="disposing">
        /// Wenn DVWahr, werden verwaltete und nicht verwaltete Ressourcen 
        /// freigegeben. Bei Falsch werden nur nicht verwaltete Ressourcen freigegeben.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing here runs on both disposal paths so the form does not keep a reference
            // to a disposed grip.
            if (prevParent != null)
            {
                prevParent.Resize -= ParentForm_Resize;
                prevParent = null;
            }
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Zeichnet den Hintergrund.
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }

        /// <summary>
        /// Eigenes OnPaint um auch die Ecke zeichnen zu können.
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            switch (quarter)
            {
                case 0:
                    ControlPaint.DrawSizeGrip(pe.Graphics, BackColor, 0, 0,
                        this.Width, this.Height);
                    break;
                case 1:
                    ControlPaint.DrawSizeGrip(pe.Graphics, BackColor, 0, 0,
                        this.Width * 2, this.Height * 2);
                    break;
                case 2:
                    ControlPaint.DrawSizeGrip(pe.Graphics, BackColor, -this.Width, 0,
                        this.Width * 2, this.Height * 2);
                    break;
                case 3:
                    ControlPaint.DrawSizeGrip(pe.Graphics, BackColor, 0, -this.Height,
                        this.Width * 2, this.Height * 2);
                    break;
                case 4:
                    ControlPaint.DrawSizeGrip(pe.Graphics, BackColor,
                        -this.Width, -this.Height, this.Width * 2, this.Height * 2);
                    break;
            }
            base.OnPaint(pe);
        }

        /// <summary>
        /// Mousebutton down.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                startMousePoint = PointToScreen(e.Location);
                // FindFormEx is used because a maximized MDI child is resized through its MDI
                // parent.
                startFormSize = FindFormEx().Size;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Mouse move.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Screen coordinates are used because the grip moves with the form, so client
                // coordinates would shift during the drag.
                int width = PointToScreen(e.Location).X - startMousePoint.X;
                int height = PointToScreen(e.Location).Y - startMousePoint.Y;

                Form frm = FindFormEx();
                // The size is computed from the drag start rather than step by step, so rounding
                // does not add up; dragging 30 right and 10 down from 400x300 gives 430x310.
                frm.Size = startFormSize + new Size(width, height);
                frm.Update();
            }
            base.OnMouseMove(e);
        }

        private Form FindFormEx()
        {
            Form result = FindForm();
            if (result != null && result.MdiParent != null && result.WindowState == FormWindowState.Maximized)
            {
                result = result.MdiParent;
            }
            return result;
        }
    }
}
