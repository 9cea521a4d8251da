/*
 * Text label for a button-like control; like OsdButtonImage, its Location and Size are assigned by
 * the owning control at paint time, so they are hidden from the property grid and the four
 * Serialize flags return false.
 */
using System.Drawing;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	public class OsdButtonLabel : OsdSubLabel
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
			return "ButtonLabel: " + text + " {" + description + "}";
		}
	}
}
