/*
 * Specializes an OSD sub-image into a slider grip with a position hidden from the property grid
 * and not serialized, a forced aspect ratio and a default width.
 */
using System.ComponentModel;
using System.Drawing;
using System.Xml;

namespace DvbViewerSkinner {
	/// <summary>
	/// The grip image of an OSD slider
	/// </summary>
	public class OsdSliderGripImage: OsdSubImage {


		[Browsable(false)]
		public override Point Location {
			get { return location;}
			set { location=value;}
		}


		/// <summary>
		///  is fixed to be true
		/// </summary>
		[Browsable(false)]
		public override bool KeepAspectRatio {
			get {
				return true;
			}
			set {
				// Whatever value is assigned, the stored flag becomes true, so it matches the
				// getter.
				keepAspectRatio=true;
			}
		}

		protected override bool SerializeX {
			get { return false; }
		}

		protected override bool SerializeY {
			get { return false; }
		}
		
		public override void LoadFromXml(XmlElement xel, OsdSubcontrol defaultValue)
		{
			base.LoadFromXml (xel, defaultValue);
			// Runs after the base load, so any width still zero afterwards is replaced by 12.
			if (size.Width == 0) size.Width = 12;
		}

		public override string ToString() {
			return "SliderMiddleImage: " + fileName + " {" + description + "}";
		}

	} //OsdSliderGripImage
}
