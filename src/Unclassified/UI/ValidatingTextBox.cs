using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Unclassified.UI
{
	/// <summary>
	/// A text box whose height can follow its font.
	/// </summary>
	public class ValidatingTextBox : TextBox
	{
		private bool autoHeight;

		/// <summary>
		/// Gets or sets whether the height of the box follows its font.
		/// </summary>
		[Category("Layout")]
		[DefaultValue(false)]
		public bool AutoHeight
		{
			get { return autoHeight; }
			set
			{
				autoHeight = value;
				UpdateHeight();
			}
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			UpdateHeight();
		}

		private void UpdateHeight()
		{
			if (autoHeight)
			{
				Height = PreferredHeight;
			}
		}
	}
}
