/*
 * Adapts OsdSubImage for icon button images: location, size and aspect ratio are hidden from the
 * property grid, KeepAspectRatio is pinned to false, and SerializeX and SerializeY return false.
 */
using System.Drawing;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	public class OsdIconButtonImage : OsdSubImage
	{
		[Browsable(false)]
		public override Point Location {
			get { return this.location; }
			set { this.location = value; }
		}

		[Browsable(false)]
		public override Size Size {
			get { return this.size; }
			set { this.size = value; }
		}

		[Browsable(false)]
		public override bool KeepAspectRatio {
			get { return false; }
			// Whatever is assigned, the field becomes false.
			set { this.keepAspectRatio = false; }
		}

		protected override bool SerializeX { get { return false; } }
		protected override bool SerializeY { get { return false; } }

		public override string ToString()
		{
			return "IconButtonImage: " + this.fileName + " {" + this.description + "}";
		}
	}
}
