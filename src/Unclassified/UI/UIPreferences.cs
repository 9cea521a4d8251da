using System.Drawing;
using System.Windows.Forms;

namespace Unclassified.UI
{
	/// <summary>
	/// Applies the user's preferred UI font to forms and controls.
	/// </summary>
	public static class UIPreferences
	{
		/// <summary>
		/// Gives the control and each child that uses the old font a copy of the new font. A child
		/// with a font of its own in the old font's family keeps its size and style relative to it.
		/// </summary>
		public static void UpdateFont(Control control, Font oldFont, Font newFont)
		{
			// Children first, so that each font is read before its parent's font changes
			foreach (Control child in control.Controls)
			{
				UpdateFont(child, oldFont, newFont);
			}
			if (control.Font.Equals(oldFont))
			{
				// Each control gets a font instance of its own, which it may dispose.
				control.Font = new Font(newFont, newFont.Style);
			}
			else if (control.Font.FontFamily.Equals(oldFont.FontFamily))
			{
				control.Font = new Font(newFont.FontFamily, control.Font.Size * newFont.Size / oldFont.Size,
					control.Font.Style, control.Font.Unit);
			}
		}

		/// <summary>
		/// Gives a form the new font, as <see cref="UpdateFont"/> does. It is called again when the
		/// system settings change.
		/// </summary>
		public static void UpdateFormFont(Form form, Font oldFont, Font newFont)
		{
			UpdateFont(form, oldFont, newFont);
		}
	}
}
