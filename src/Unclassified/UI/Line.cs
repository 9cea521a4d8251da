using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Unclassified.UI
{
	/// <summary>
	/// A control that draws a single line in its foreground colour.
	/// </summary>
	[Designer(typeof(LineDesigner))]
	public class Line : Control
	{
		private LineOrientation orientation = LineOrientation.Horizontal;

		public Line()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// Gets or sets the direction in which the line is drawn.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(LineOrientation.Horizontal)]
		public LineOrientation Orientation
		{
			get { return orientation; }
			set
			{
				orientation = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int right = ClientSize.Width - 1;
			int bottom = ClientSize.Height - 1;
			using (Pen pen = new Pen(ForeColor))
			{
				switch (orientation)
				{
					case LineOrientation.Horizontal:
						e.Graphics.DrawLine(pen, 0, 0, right, 0);
						break;
					case LineOrientation.Vertical:
						e.Graphics.DrawLine(pen, 0, 0, 0, bottom);
						break;
					case LineOrientation.DiagonalUp:
						e.Graphics.DrawLine(pen, 0, bottom, right, 0);
						break;
					case LineOrientation.DiagonalDown:
						e.Graphics.DrawLine(pen, 0, 0, right, bottom);
						break;
				}
			}
		}
	}
}
