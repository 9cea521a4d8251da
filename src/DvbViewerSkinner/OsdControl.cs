/*
 * Defines the base on-screen element of a skin: it holds position, size, description and
 * enabled/visible state, and reports each setter change through PropertyChanged. Subcontrols are
 * registered through AddSubcontrol, which re-raises their property changes under a chosen name and
 * passes their paint requests on through PaintRequested. LoadFromXml reads the element's
 * attributes and then calls LoadSubcontrols. ToXml writes the control's own attributes and then
 * the subcontrols through two overridable hooks. Paint draws a translucent box with a one-pixel
 * outline.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Subclasses extend the XML hooks and Paint; change notification comes from the property
	/// setters and from registered subcontrols.
	/// </summary>
	[DefaultProperty("ControlID")]
	public class OsdControl : GlobalizedObject, INotifyPropertyChanged, IDisposable
	{
		public event PropertyChangedEventHandler PropertyChanged;
		public event EventHandler PaintRequested;

		/// <summary>
		/// Static flags shared by every control instance; changing one affects all controls at once
		/// and raises no PropertyChanged.
		/// </summary>
		private static bool translateProperties;
		private static bool showBorder;
		private static bool resolveVariables;

		protected string basePath;
		protected int controlID;
		protected Point location;
		protected Size size;
		protected string description;
		protected bool enabled;
		protected bool visible;

		/// <summary>
		/// Filled only through AddSubcontrol, which also wires its events; Dispose, TouchFonts and
		/// LoadSubcontrols walk this list.
		/// </summary>
		protected List<OsdSubcontrol> subcontrols = new List<OsdSubcontrol>();

		/// <summary>
		/// Neither the Location/Size setters nor LoadFromXml or UpdateFrom touch these; they change
		/// only through OrigLocation and OrigSize.
		/// </summary>
		protected Point origLocation;
		protected Size origSize;

		public static bool TranslateProperties
		{
			get { return translateProperties; }
			set { translateProperties = value; }
		}

		public static bool ShowBorder
		{
			get { return showBorder; }
			set { showBorder = value; }
		}

		public static bool ResolveVariables
		{
			get { return resolveVariables; }
			set { resolveVariables = value; }
		}

		[Browsable(false)]
		public string BasePath
		{
			get { return basePath; }
			set { basePath = value; }
		}

		[DisplayName("Control-ID")]
		[Description("Die eindeutige Steuerelement-ID des Elements.")]
		[DefaultValue(0)]
		[Category("Entwurf")]
		public int ControlID
		{
			get { return controlID; }
			set { controlID = value; OnPropertyChanged("ControlID"); }
		}

		[Description("Die Koordinaten der oberen linken Ecke des Elements in Pixeln.")]
		[DisplayName("Position")]
		[Category("Layout")]
		public Point Location
		{
			get { return location; }
			set { location = value; OnPropertyChanged("Location"); }
		}

		[Description("Die Größe des Elements in Pixeln.")]
		[Category("Layout")]
		[DisplayName("Größe")]
		public virtual Size Size
		{
			get { return size; }
			set { size = value; OnPropertyChanged("Size"); }
		}

		[Description("Die Beschreibung des Elements.")]
		[Category("Entwurf")]
		[DisplayName("Beschreibung")]
		public string Description
		{
			get { return description; }
			set { description = value; OnPropertyChanged("Description"); }
		}

		[DisplayName("Aktiv")]
		[Category("Verhalten")]
		[Description("Legt fest, ob das Element aktiv ist.")]
		[DefaultValue(true)]
		public virtual bool Enabled
		{
			get { return enabled; }
			set { enabled = value; OnPropertyChanged("Enabled"); }
		}

		[DefaultValue(true)]
		[DisplayName("Sichtbar")]
		[Description("Legt fest, ob das Element sichtbar ist.")]
		[Category("Verhalten")]
		public bool Visible
		{
			get { return visible; }
			set { visible = value; OnPropertyChanged("Visible"); }
		}

		[Browsable(false)]
		public Point OrigLocation
		{
			get { return origLocation; }
			set { origLocation = value; }
		}

		[Browsable(false)]
		public Size OrigSize
		{
			get { return origSize; }
			set { origSize = value; }
		}

		/// <summary>
		/// Left, Top, Width and Height change one component of the stored struct field in place and
		/// raise the combined "Location" or "Size" name, so listeners bound to those properties see
		/// the change.
		/// </summary>
		[Browsable(false)]
		public int Left
		{
			get { return location.X; }
			set { location.X = value; OnPropertyChanged("Location"); }
		}

		[Browsable(false)]
		public int Top
		{
			get { return location.Y; }
			set { location.Y = value; OnPropertyChanged("Location"); }
		}

		[Browsable(false)]
		public int Width
		{
			get { return size.Width; }
			set { size.Width = value; OnPropertyChanged("Size"); }
		}

		[Browsable(false)]
		public int Height
		{
			get { return size.Height; }
			set { size.Height = value; OnPropertyChanged("Size"); }
		}

		/// <summary>
		/// Right and Bottom are inclusive last-pixel coordinates: X=10 with Width=5 gives Right=14,
		/// and a zero width gives X-1.
		/// </summary>
		[Browsable(false)]
		public int Right
		{
			get { return location.X + size.Width - 1; }
		}

		[Browsable(false)]
		public int Bottom
		{
			get { return location.Y + size.Height - 1; }
		}

		/// <summary>
		/// A new Rectangle is built on each call, so changing the returned value does not move or
		/// resize the control.
		/// </summary>
		[Browsable(false)]
		public Rectangle Rectangle
		{
			get { return new Rectangle(location, size); }
		}

		public virtual void Dispose()
		{
			if (subcontrols != null)
			{
				foreach (OsdSubcontrol subcontrol in subcontrols)
				{
					subcontrol.Dispose();
				}
			}
		}

		/// <summary>
		/// Fills with black at alpha 32, then draws the outline one pixel smaller, because
		/// DrawRectangle covers width+1 pixels; a 100x50 control at (0,0) gets an outline spanning
		/// 0..99 by 0..49, matching Right and Bottom.
		/// </summary>
		public virtual void Paint(Graphics g)
		{
			using (Brush fillBrush = new SolidBrush(Color.FromArgb(32, Color.Black)))
			{
				g.FillRectangle(fillBrush, new Rectangle(location, size));
			}

			using (Pen borderPen = new Pen(Color.Black))
			{
				g.DrawRectangle(borderPen, new Rectangle(location, new Size(Width - 1, Height - 1)));
			}
		}

		/// <summary>
		/// Assigns fields directly, so no PropertyChanged fires. Missing attributes fall back to 0,
		/// an empty description, visible, and enabled unless "disabled" is true. Subcontrols load
		/// last.
		/// </summary>
		public virtual void LoadFromXml(XmlElement xel, bool references)
		{
			controlID = Common.GetXmlInt(xel, "id", 0);
			location.X = Common.GetXmlInt(xel, "x", 0);
			location.Y = Common.GetXmlInt(xel, "y", 0);
			size.Width = Common.GetXmlInt(xel, "width", 0);
			size.Height = Common.GetXmlInt(xel, "height", 0);
			description = Common.GetXmlString(xel, "description", "");
			visible = Common.GetXmlBool(xel, "visible", true);
			enabled = !Common.GetXmlBool(xel, "disabled", false);

			LoadSubcontrols(xel, references);
		}

		/// <summary>
		/// The base version reads nothing from the XML; it only copies basePath to each subcontrol,
		/// so basePath must be set before loading.
		/// </summary>
		public virtual void LoadSubcontrols(XmlElement xel, bool references)
		{
			if (subcontrols != null)
			{
				foreach (OsdSubcontrol subcontrol in subcontrols)
				{
					subcontrol.BasePath = basePath;
				}
			}
		}

		/// <summary>
		/// Non-virtual so the order stays fixed: the control's own attributes first, then the
		/// subcontrol hook, which is empty in the base.
		/// </summary>
		public void ToXml(XmlElement xel, bool references)
		{
			ToXmlLocal(xel, references);
			SubcontrolsToXml(xel, references);
		}

		protected virtual void ToXmlLocal(XmlElement xel, bool references)
		{
			Common.AddXml(xel, "description", description);
			Common.AddXml(xel, "type", Common.GetControlType(this));
			Common.AddXml(xel, "id", controlID);
			Common.AddXml(xel, "x", location.X);
			Common.AddXml(xel, "y", location.Y);
			Common.AddXml(xel, "width", size.Width);
			Common.AddXml(xel, "height", size.Height);
			Common.AddXml(xel, "visible", visible, true, false);
			// Enabled is stored inverted as "disabled", matching how LoadFromXml reads it back.
			Common.AddXml(xel, "disabled", !enabled, false, false);
		}

		protected virtual void SubcontrolsToXml(XmlElement xel, bool references)
		{
		}

		public virtual void TouchFonts()
		{
			if (subcontrols != null)
			{
				foreach (OsdSubcontrol subcontrol in subcontrols)
				{
					subcontrol.TouchFonts();
				}
			}
		}

		/// <summary>
		/// Copies base path, geometry, description and the two flags, but not the ID, the original
		/// position/size or subcontrols; no change events are raised.
		/// </summary>
		public void UpdateFrom(OsdControl other)
		{
			basePath = other.basePath;
			location = other.location;
			size = other.size;
			description = other.description;
			visible = other.visible;
			enabled = other.enabled;
		}

		public override string ToString()
		{
			return "Control {" + description + "}";
		}

		/// <summary>
		/// Any property change on the subcontrol is reported as propertyName on this control. The
		/// handlers stay attached for the subcontrol's lifetime.
		/// </summary>
		protected void AddSubcontrol(OsdSubcontrol subcontrol, string propertyName)
		{
			subcontrol.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
			{ OnPropertyChanged(propertyName); };
			subcontrol.PaintRequested += new EventHandler(Subcontrol_PaintRequested);
			subcontrols.Add(subcontrol);
		}

		protected void Subcontrol_PaintRequested(object sender, EventArgs e)
		{
			OnPaintRequested();
		}

		/// <summary>
		/// Does nothing when no one has subscribed.
		/// </summary>
		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
				PropertyChanged(this, e);
			}
		}

		protected void OnPaintRequested()
		{
			if (PaintRequested != null)
			{
				PaintRequested(this, EventArgs.Empty);
			}
		}
	}
}
