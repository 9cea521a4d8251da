using System.Drawing;
using System.Windows.Forms;
using Unclassified.Drawing;


namespace Unclassified.UI
{
	/// <summary>
	/// Erweiterter Renderer zum ToolStrip, der Optionen zum Anzeigen des Hintergrunds und
	/// des Rahmens besitzt. Menüs (ToolStripDropDown) erhalten dabei immer einen Rahmen.
	/// </summary>
	public class ToolStripProfessionalRendererEx : ToolStripProfessionalRenderer
	{
		/// <summary>
		/// All three options start as true, so the renderer draws like the base renderer until one
		/// is switched off.
		/// </summary>
		private bool showBackground = true;
		private bool showBorder = true;
		private bool showNoDropdownHover = true;


		/// <summary>
		/// Ruft ab oder legt fest, ob der Hintergrund des ToolStrip angezeigt wird.
		/// </summary>
		public bool ShowBackground
		{
			get { return showBackground; }
			set { showBackground = value; }
		}


		/// <summary>
		/// Ruft ab oder legt fest, ob der Rahmen des ToolStrip angezeigt wird. Menüs
		/// (ToolStripDropDown) erhalten dabei immer einen Rahmen.
		/// </summary>
		public bool ShowBorder
		{
			get { return showBorder; }
			set { showBorder = value; }
		}


		/// <summary>
		/// Ruft ab oder legt fest, ob Menüeinträge hervorgehoben werden, die keine
		/// Unterelemente besitzen.
		/// </summary>
		public bool ShowNoDropdownHover
		{
			get { return showNoDropdownHover; }
			set { showNoDropdownHover = value; }
		}


		/// <summary>
		/// Rendert den Hintergrund.
		/// </summary>
		/// <param name="e">Aktuelle Rendereinstellungen.</param>
		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			// With the background hidden, the area is still filled with the plain BackColor
			// instead of the gradient, so the strip is still painted.
			if (ShowBackground)
			{
				base.OnRenderToolStripBackground(e);
			}
			else
			{
				using (SolidBrush backBrush = new SolidBrush(e.BackColor))
				{
					e.Graphics.FillRectangle(backBrush, e.AffectedBounds);
				}
			}
		}


		/// <summary>
		/// Rendert den Rahmen.
		/// </summary>
		/// <param name="e">Aktuelle Rendereinstellungen.</param>
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			// Drop-down menus keep their border even when ShowBorder is false.
			if (ShowBorder || e.ToolStrip is ToolStripDropDown)
			{
				base.OnRenderToolStripBorder(e);
			}
		}


		/// <summary>
		/// Rendert die Trennlinien. Dabei wird die Stil-Gradient-Färbung durch eine
		/// Farbe ersetzt, die weniger kontrastreich ist.
		/// </summary>
		/// <param name="e">Aktuelle Rendereinstellungen.</param>
		protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
		{
			// Only vertical separators on a strip without background are drawn here. Horizontal
			// separators and strips with a background use the base style.
			if (!e.Vertical || ShowBackground)
			{
				base.OnRenderSeparator(e);
				return;
			}

			// The line colour is a 0.75 blend between the strip's ForeColor and BackColor, which
			// is less contrasty than the base gradient.
			Pen colorPen = new Pen(ColorMath.Blend(e.ToolStrip.ForeColor, e.ToolStrip.BackColor, 0.75), 1);
			// The line is centred horizontally, starting 4 px below the top and ending 6 px above
			// the bottom. For an item 6 x 25 it runs at x = 3 from y = 4 to y = 19.
			e.Graphics.DrawLine(colorPen, e.Item.Width / 2, 4, e.Item.Width / 2, e.Item.Height - 6);
			colorPen.Dispose();
		}


		/// <summary>
		/// Rendert den Hintergrund eines Menüeintrages, wenn dieser die Maus enthält oder
		/// ausgewählt ist. Wenn <see cref="ShowNoDropdownHover"/> auf <c>false</c>
		/// gesetzt ist, wird diese Methode nicht ausgeführt, wenn der Menüeintrag keine
		/// Unterelemente besitzt.
		/// </summary>
		/// <param name="e">Aktuelle Rendereinstellungen.</param>
		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			ToolStripMenuItem item = e.Item as ToolStripMenuItem;
			// With ShowNoDropdownHover off, only top-level items without sub-items lose their
			// hover background. Items on a drop-down always keep it.
			if (ShowNoDropdownHover || item.HasDropDownItems || item.IsOnDropDown)
			{
				base.OnRenderMenuItemBackground(e);
			}
		}


		/// <summary>
		/// Rendert den Hintergrund eines Button-Elements, wenn dieses die Maus enthält
		/// oder ausgewählt ist. Diese Methode ist dazu da, die geschützte Methode
		/// <see cref="OnRenderButtonBackground"/> aufzurufen, da diese auf diese Weise
		/// aus der DvbViewerSkinner-Anwendung aufgerufen werden kann.
		/// </summary>
		/// <param name="e">Aktuelle Rendereinstellungen.</param>
		/// <seealso cref="OnRenderButtonBackground"/>
		public void DoRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			// Public wrapper so the protected base method can be called from outside the renderer.
			OnRenderButtonBackground(e);
		}
	}
}
