using System;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Represents the image that is overlaid on top of a <see cref="DvbViewerSkinner.OsdMenuButton"/>
	/// when the mouse cursor hovers over it.
	/// </summary>
	public class OsdSelectButtonImage : OsdSubImage
	{
		#region Properties
		
		/// <summary>
		/// This is hidden.
		/// </summary>
		[Browsable(false)]
		public override System.Drawing.Point Location {
			// Hidden from the property grid but still stored.
			get { return location; }
			set { location = value; }
		}
		
		/// <summary>
		/// This is hidden.
		/// </summary>
		[Browsable(false)]
		public override bool KeepAspectRatio {
			// Always reports false; assigning any value stores false.
			get { return false; }
			set { keepAspectRatio = false; }
		}

		/// <summary>
		/// This is hooked to false.
		/// </summary>
		protected override bool SerializeX
		{
			// X is never serialized for this image.
			get { return false; }
		}

		/// <summary>
		/// This is hooked to false.
		/// </summary>
		protected override bool SerializeY
		{
			// Y is never serialized for this image.
			get { return false; }
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Returns a string that represents the current <see cref="DvbViewerSkinner.OsdSelectButtonImage"/>.
		/// </summary>
		/// <returns>A string that represents the current <see cref="DvbViewerSkinner.OsdSelectButtonImage"/>.</returns>
		public override string ToString()
		{
			return String.Format("SelectButtonImage: {0} {{{1}}}", fileName, description);
		}
		
		#endregion
	}
}
