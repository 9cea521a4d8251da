/*
 * Implements an on-screen-display element that either draws an image file or fills a rectangle
 * with a back colour and an outline. In image mode, Paint resolves the file name, optionally
 * substituting variables, against basePath and caches both the loaded image and a
 * FileSystemWatcher on that file. Watcher events clear the remembered resolved name, so the next
 * Paint drops the cache and reloads the file. Empty property values fall back to the static
 * DefaultImage. The XML load and save methods mirror each other and write only non-default values
 * unless references is set.
 */
using System;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Drawing.Design;
using System.ComponentModel;

namespace DvbViewerSkinner
{
    public class OsdImage : OsdControl
    {
        /// <summary>
        /// Shared template instance that serves as the fallback for empty property values and as
        /// the default for each XML read and write.
        /// </summary>
        static OsdImage defaultImage;
        public static OsdImage DefaultImage { get { return defaultImage; } }
        /// <summary>
        /// Only Opacity is set on the template; its FileName is never assigned here, so falling
        /// back to it yields whatever that field holds.
        /// </summary>
        static OsdImage()
        {
            defaultImage = new OsdImage();
            DefaultImage.Opacity = 255;
        }
        /// <summary>
        /// Cache that lives across paints; it stays null until the first successful load after an
        /// invalidation.
        /// </summary>
        protected Image loadedImage = null;
        protected FileSystemWatcher imageWatcher = null;
        /// <summary>
        /// Resolved file name used for the cached image; Paint compares the current resolved name
        /// with it, and any mismatch discards the cache and the watcher.
        /// </summary>
        protected string prevResolvedName = null;

        protected byte opacity;
        [Category("Darstellung"), DisplayName("Deckung"), Description("Der Grad der Deckung des Elements."), DefaultValue((byte)255)]
        public byte Opacity
        {
            get { return opacity; }
            set { opacity = value; OnPropertyChanged("Opacity"); }
        }

        protected string fileName;
        [Category("Darstellung"), DisplayName("Dateiname"), Description("Der Dateiname des angezeigten Bilds."),
         Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        public string FileName
        {
            get { return fileName; }
            // Only an empty string falls back to the default name; null is stored as given.
            set { fileName = value != "" ? value : DefaultImage.FileName; OnPropertyChanged("FileName"); }
        }

        protected bool keepAspectRatio;
        [Category("Darstellung"), DisplayName("Seitenverhältnis"), Description("Legt fest, ob das Bild im ursprünglichen Seitenverhältnis angezeigt wird.")]
        public bool KeepAspectRatio
        {
            get { return keepAspectRatio; }
            set { keepAspectRatio = value; OnPropertyChanged("KeepAspectRatio"); }
        }

        protected OsdColor backColor;
        [Category("Darstellung"), DisplayName("Füllfarbe"), Description("Die Füllfarbe des Elements.")]
        public OsdColor BackColor
        {
            get { return backColor; }
            set { backColor = !value.IsEmpty ? value : DefaultImage.BackColor; OnPropertyChanged("BackColor"); }
        }

        protected int corner;
        [Category("Darstellung"), DisplayName("Kurvenlänge"), Description("Die Kurvenlänge für Rechtecke mit abgerundeten Ecken. (Wird nicht unterstützt.)"), ReadOnly(true), DefaultValue(0)]
        public int Corner
        {
            get { return corner; }
            set { corner = value; OnPropertyChanged("Corner"); }
        }

        protected OsdImageType type;
        [Category("Darstellung"), DisplayName("Typ"), Description("Der Typ des Bild-/Grafikelements. (Wird nur teilweise unterstützt.)"), DefaultValue(OsdImageType.Image)]
        public OsdImageType Type
        {
            get { return type; }
            // Changing the type releases the cached image and the watcher; Paint recreates them on
            // the next image-mode draw.
            set { type = value; InvalidateImage(); OnPropertyChanged("Type"); }
        }

        protected int outlineWidth;
        [Category("Darstellung"), DisplayName("Rahmenbreite"), Description("Die Breite des Rahmens um das Element."), DefaultValue(0)]
        public int OutlineWidth
        {
            get { return outlineWidth; }
            set { outlineWidth = value; OnPropertyChanged("OutlineWidth"); }
        }
        
        protected OsdColor outlineColor;
        [Category("Darstellung"), DisplayName("Rahmenfarbe"), Description("Die Farbe des Rahmens um das Element.")]
        public OsdColor OutlineColor
        {
            get { return outlineColor; }
            set { outlineColor = !value.IsEmpty ? value : DefaultImage.OutlineColor; OnPropertyChanged("OutlineColor"); }
        }

        /// <summary>
        /// Releases the image and the watcher before base cleanup, so no watcher event can arrive
        /// for a disposed element.
        /// </summary>
        public override void Dispose()
        {
            InvalidateImage();

            base.Dispose();
        }

        /// <summary>
        /// Leaves prevResolvedName untouched; Paint updates it right after calling this.
        /// </summary>
        protected void InvalidateImage()
        {
            if (loadedImage != null)
            {
                loadedImage.Dispose();
                loadedImage = null;
            }
            if (imageWatcher != null)
            {
                imageWatcher.Dispose();
                imageWatcher = null;
            }
        }

        public override void Paint(Graphics g)
        {
            if (type == OsdImageType.Image)
            {
                // An empty name or "-" means no picture, so nothing at all is drawn.
                if (!string.IsNullOrEmpty(fileName) && fileName != "-")
                {
                    try
                    {
                        string fn = fileName;
                        // Variables are resolved on every paint, so a variable whose value changes
                        // switches the displayed file without any property change.
                        if (ResolveVariables) fn = DvbViewerConnection.Instance.ResolveVariables(fn);
                        if (fn != prevResolvedName)
                        {
                            InvalidateImage();
                            prevResolvedName = fn;
                        }
                        // The watcher filters on the resolved name inside basePath; if it cannot
                        // be created, the exception falls through to the error cross below.
                        if (imageWatcher == null && !string.IsNullOrEmpty(fn))
                        {
                            imageWatcher = new FileSystemWatcher(basePath, fn);
                            imageWatcher.Changed += new FileSystemEventHandler(imageWatcher_Changed);
                            imageWatcher.Created += new FileSystemEventHandler(imageWatcher_Changed);
                            imageWatcher.Deleted += new FileSystemEventHandler(imageWatcher_Changed);
                            imageWatcher.Renamed += new RenamedEventHandler(imageWatcher_Changed);
                            imageWatcher.EnableRaisingEvents = true;
                        }
                        // If loading throws, loadedImage stays null and the next paint tries
                        // again.
                        if (loadedImage == null) loadedImage = Common.LoadImage(Path.Combine(basePath, fn));
                        if (keepAspectRatio)
                        {
                            // Uses the smaller scale factor so the whole image fits. For example,
                            // a 200x100 element with a 400x100 image gives min(0.5, 1.0) = 0.5, so
                            // the image is drawn at 200x50 from the element's top-left corner, not
                            // centred.
                            float zoom = Math.Min(((float)Width) / loadedImage.Width, ((float)Height) / loadedImage.Height);
                            Rectangle r = new Rectangle(0, 0, (int)Math.Round(loadedImage.Width * zoom), (int)Math.Round(loadedImage.Height * zoom));
                            r.Offset(location);
                            g.DrawImage(loadedImage, r, new Rectangle(new Point(), loadedImage.Size), GraphicsUnit.Pixel);
                        }
                        else
                        {
                            // Without aspect correction the image is stretched to fill the
                            // element's full bounds.
                            g.DrawImage(loadedImage, Rectangle);
                        }
                    }
                    catch
                    {
                        // Any failure while resolving, watching, loading or drawing is shown as a
                        // dark-red box with both diagonals. Antialiasing is switched on only for
                        // the diagonals, and the caller's smoothing mode is restored afterwards.
                        using (Pen p = new Pen(Color.DarkRed))
                        {
                            g.DrawRectangle(p, new Rectangle(location, new Size(Width - 1, Height - 1)));
                            var sm = g.SmoothingMode;
                            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                            g.DrawLine(p, Left, Top, Left + Width - 1, Top + Height - 1);
                            g.DrawLine(p, Left, Top + Height - 1, Left + Width - 1, Top);
                            g.SmoothingMode = sm;
                        }
                    }
                }
            }
            else
            {
                // Every non-image type, including ellipse and rounded rectangle, is drawn as a
                // plain filled rectangle; opacity and corner are not used here.
                using (Brush b = new SolidBrush(backColor))
                {
                    g.FillRectangle(b, new Rectangle(location, size));
                }

                if (outlineWidth > 0)
                {
                    // A GDI+ pen is centred on the line by default, so doubling the width leaves
                    // outlineWidth pixels inside the element, while the other half falls outside
                    // it.
                    using (Pen p = new Pen(outlineColor, outlineWidth * 2))
                    {
                        g.DrawRectangle(p, new Rectangle(location, new Size(Width - 1, Height - 1)));
                    }
                }
            }
        }

        /// <summary>
        /// Fires for changes, creation, deletion and renames of the watched file, on a pool
        /// thread; clearing the resolved name makes the next paint drop the cache and reload it
        /// or show the cross.
        /// </summary>
        void imageWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            prevResolvedName = null;
            OnPaintRequested();
        }

        /// <summary>
        /// Assigns the backing fields directly, so no property-change notifications fire and the
        /// cached image is not released.
        /// </summary>
        public override void LoadFromXml(System.Xml.XmlElement xel, bool references)
        {
            base.LoadFromXml(xel, references);
            // Opacity is stored as the alpha of a colour. When diffusecolor is missing, the
            // fallback OsdColor(255, 0, 0, 0) yields 255.
            opacity = Common.GetXmlColor(xel, "diffusecolor", new OsdColor(DefaultImage.Opacity, 0, 0, 0)).A;
            fileName = Common.GetXmlString(xel, "texture", DefaultImage.FileName);
            // This mirrors the FileName setter, so an empty texture attribute behaves like a
            // missing one.
            if (fileName == "") fileName = DefaultImage.FileName;
            keepAspectRatio = Common.GetXmlBool(xel, "keepaspectratio", DefaultImage.KeepAspectRatio);
            backColor = Common.GetXmlColor(xel, "color", DefaultImage.BackColor);
            corner = Common.GetXmlInt(xel, "corner", DefaultImage.Corner);
            // The attribute is matched case-insensitively; a missing or unrecognised value becomes
            // Image.
            switch (Common.GetXmlString(xel, "graphicstyp", "").ToLower())
            {
                case "image": type = OsdImageType.Image; break;
                case "rectangle": type = OsdImageType.Rectangle; break;
                case "ellipse": type = OsdImageType.Ellipse; break;
                case "roundrect": type = OsdImageType.RoundRectangle; break;
                default: type = OsdImageType.Image; break;
            }
            outlineWidth = Common.GetXmlInt(xel, "outline", DefaultImage.OutlineWidth);
            outlineColor = Common.GetXmlColor(xel, "outlinecolor", DefaultImage.OutlineColor);
        }

        protected override void ToXmlLocal(XmlElement xel, bool references)
        {
            base.ToXmlLocal(xel, references);
            // Opacity is saved as the alpha of a black diffusecolor, the same form LoadFromXml
            // reads back.
            if (opacity != DefaultImage.Opacity || references) Common.AddXml(xel, "diffusecolor", new OsdColor(opacity, 0, 0, 0));
            Common.AddXml(xel, "texture", fileName, DefaultImage.FileName, references);
            Common.AddXml(xel, "keepaspectratio", keepAspectRatio, DefaultImage.KeepAspectRatio, references);
            Common.AddXml(xel, "color", backColor, DefaultImage.BackColor, references);
            Common.AddXml(xel, "corner", corner, DefaultImage.Corner, references);
            // Image is omitted unless references is set, because loading treats a missing
            // graphicstyp as Image.
            if (type != OsdImageType.Image || references)
            {
                switch (type)
                {
                    case OsdImageType.Image: Common.AddXml(xel, "graphicstyp", "image"); break;
                    case OsdImageType.Rectangle: Common.AddXml(xel, "graphicstyp", "rectangle"); break;
                    case OsdImageType.Ellipse: Common.AddXml(xel, "graphicstyp", "ellipse"); break;
                    case OsdImageType.RoundRectangle: Common.AddXml(xel, "graphicstyp", "roundrect"); break;
                }
            }
            Common.AddXml(xel, "outline", outlineWidth, DefaultImage.OutlineWidth, references);
            Common.AddXml(xel, "outlinecolor", outlineColor, DefaultImage.OutlineColor, references);
        }

        /// <summary>
        /// Copies the fields without notifications and without invalidating the cache; a different
        /// file name still takes effect on the next Paint through the resolved-name check.
        /// </summary>
        public void UpdateFrom(OsdImage other)
        {
            base.UpdateFrom(other);
            opacity = other.opacity;
            fileName = other.fileName;
            keepAspectRatio = other.keepAspectRatio;
            backColor = other.backColor;
            corner = other.corner;
            type = other.type;
            outlineWidth = other.outlineWidth;
            outlineColor = other.outlineColor;
        }

        /// <summary>
        /// Used as a display label that combines the file name with the base description.
        /// </summary>
        public override string ToString()
        {
            return "Image: " + fileName + " {" + description + "}";
        }
    }
}
