/*
 * Screen area drawn as a black ellipse over the base painting that stores only its position and
 * size in XML, with the inherited identity and state properties hidden from the property grid.
 */
using System.Drawing;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	public class OsdVideoWindow : OsdControl
	{
		[Browsable(false)]
		public int ControlID
		{
			get
			{
				return this.controlID;
			}
			set
			{
				this.controlID = value;
			}
		}

		[Browsable(false)]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		[Browsable(false)]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;
			}
		}

		[Browsable(false)]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.visible = value;
			}
		}

		public override void Paint(Graphics g)
		{
			base.Paint(g);

			using (Pen p = new Pen(Color.Black))
			{
				// Width and height are reduced by 1 because DrawEllipse with a 1-pixel pen covers
				// one pixel more than the given size; a 100×50 window draws within x 0..99
				// relative to location.
				g.DrawEllipse(p, new Rectangle(location, new Size(size.Width - 1, size.Height - 1)));
			}
		}

		public override void LoadFromXml(System.Xml.XmlElement xel, bool references)
		{
			location.X = Common.GetXmlAttrInt(xel, "x");
			location.Y = Common.GetXmlAttrInt(xel, "y");
			size.Width = Common.GetXmlAttrInt(xel, "width");
			size.Height = Common.GetXmlAttrInt(xel, "height");
		}

		protected override void ToXmlLocal(System.Xml.XmlElement xel, bool references)
		{
			Common.AddXmlAttr(xel, "x", Left);
			Common.AddXmlAttr(xel, "y", Top);
			Common.AddXmlAttr(xel, "width", Width);
			Common.AddXmlAttr(xel, "height", Height);
		}

		public void UpdateFrom(OsdButton other)
		{
			base.UpdateFrom(other);
		}

		public override string ToString()
		{
			return "VideoWindow";
		}
	}
}
