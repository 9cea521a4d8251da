#region Using directives

using System.Drawing;
using SD = System.Drawing;

#endregion

namespace DvbViewerSkinner
{
	/// <summary>
	/// Provides an image or animation for a spin control.
	/// </summary>
	public class OsdSpinControlImage : OsdSubImage
	{
		#region Public properties ignoring changed changed
				
		/// <summary>
		/// Gets or sets the location of the upper left corner of this control.
		/// Getting or setting this property has no effect.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override SD.Point Location
		{
			get { return location; }
			set { location = value; }
		}
		
		/// <summary>
		/// Gets or sets the size of this control. The size is ignored because
		/// the spin control class will always pass its rectangle for drawing.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override SD.Size Size
		{
			get { return size; }
			set { size = value; }
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether this image will observe
		/// the aspect ratio of the file. Getting or setting this property has
		/// no effect as it is always set to false.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override bool KeepAspectRatio 
		{
			get { return false; }
			set { keepAspectRatio = false; }
		}
		
		/// <summary>
		/// Position and size are never written to XML; the spin control supplies the drawing
		/// rectangle.
		/// </summary>
		protected override bool SerializeX
		{
			get { return false; }
		}
		
		protected override bool SerializeY
		{
			get { return false; }
		}
		
		protected override bool SerializeWidth
		{
			get { return false; }
		}
		
		protected override bool SerializeHeight
		{
			get { return false; }
		}
		
		#endregion
		
		#region ToString function
		
		/// <summary>
		/// Creates a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString() {
			return "SpinControlImage: " + fileName + " {" + description + "}";
		}
		
		#endregion
	}
}
