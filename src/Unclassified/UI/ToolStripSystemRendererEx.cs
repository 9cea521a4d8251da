#region Using directives

using System.Windows.Forms;

#endregion

namespace Unclassified.UI
{
	/// <summary>
	/// A system-style renderer that can hide the tool strip border and can borrow the professional
	/// renderer's button backgrounds.
	/// </summary>
	public class ToolStripSystemRendererEx : ToolStripSystemRenderer
	{
		#region Private fields
		
		private bool showBorder = true;
		private bool renderButtonsProfessional;
		private ToolStripProfessionalRendererEx profRenderer;
		
		#endregion

		#region Public properties
		
		/// <summary>
		/// Gets or sets a value indicating if the border around tool strips
		/// should be displayed.
		/// </summary>
		public bool ShowBorder {
			get { return showBorder; }
			set { showBorder = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating if buttons are rendered with the
		/// background colors of the professional renderer. Default is false.
		/// </summary>
		public bool RenderButtonsProfessional {
			get { return renderButtonsProfessional; }
			set { renderButtonsProfessional = value; }
		}
		
		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Creates a new instance of this ToolStripRenderer.
		/// </summary>
		public ToolStripSystemRendererEx()
		{
			// The professional renderer is created once and reused for every button background.
			profRenderer = new ToolStripProfessionalRendererEx();
		}
		
		#endregion

		#region Overrides
		
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			// Drop-down menus always keep their border even when ShowBorder is false, so they stay
			// distinct from what lies under them.
			if (showBorder || e.ToolStrip is ToolStripDropDown) {
				// base call draws a gray border around the tool strip.
				// if this event is not called, no border is drawn.
				base.OnRenderToolStripBorder(e);
			}
		}
		
		#endregion
		
		#region Overrides for RenderButtonsProfessional
		
		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			if (renderButtonsProfessional) {
				profRenderer.DoRenderButtonBackground(e);
			} else {
				base.OnRenderButtonBackground(e);
			}
		}
		
		#endregion
	}
}
