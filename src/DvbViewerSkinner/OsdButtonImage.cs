/*
 * Background image for a button-like control whose owner places it: OsdNumInput sets Location and
 * Size just before painting, so geometry is hidden from the property grid and the Serialize flags
 * return false.
 */
using System.Drawing;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	public class OsdButtonImage : OsdSubImage
	{
		[Browsable(false)]
		public override Point Location
		{
			get { return location; }
			set { location = value; }
		}

		[Browsable(false)]
		public override Size Size
		{
			get { return size; }
			set { size = value; }
		}

		[Browsable(false)]
		public override bool KeepAspectRatio
		{
			get { return false; }
			// Ignores value and always stores false.
			set { keepAspectRatio = false; }
		}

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

		public override string ToString()
		{
			return "ButtonImage: " + fileName + " {" + description + "}";
		}
	}
}
