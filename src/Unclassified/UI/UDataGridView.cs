using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Unclassified.UI
{
	/// <summary>
	/// A DataGridView that paints the area below its rows in a colour of its own.
	/// </summary>
	public class UDataGridView : DataGridView
	{
		private Color newBackgroundColor = SystemColors.Window;

		/// <summary>
		/// Gets or sets the colour of the area below the rows.
		/// </summary>
		[Category("Appearance")]
		public Color NewBackgroundColor
		{
			get { return newBackgroundColor; }
			set
			{
				newBackgroundColor = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle area = DisplayRectangle;
			int top = ColumnHeadersVisible ? area.Top + ColumnHeadersHeight : area.Top;
			int lastRow = Rows.GetLastRow(DataGridViewElementStates.Displayed);
			if (lastRow >= 0)
			{
				top = GetRowDisplayRectangle(lastRow, false).Bottom;
			}
			if (top < area.Bottom)
			{
				using (Brush brush = new SolidBrush(newBackgroundColor))
				{
					e.Graphics.FillRectangle(brush, area.Left, top, area.Width, area.Bottom - top);
				}
			}
		}
	}
}
