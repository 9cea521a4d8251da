/*
 * Draws an OSD picture element, either as a bitmap loaded from a file under basePath or as a
 * filled rectangle with an optional outline, and reads and writes its settings as XML. LoadFromXml
 * records a default element whose values fill in missing XML attributes and the empty file names
 * and colours given to the setters. Paint caches the loaded bitmap together with a
 * FileSystemWatcher on that file. The cache is keyed by the variable-resolved file name, so a
 * changed name, a Type change or a file event clears it and the next paint reloads. Dispose
 * releases both cached objects.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;

namespace DvbViewerSkinner
{
    public class OsdSubImage : OsdSubcontrol
    {

        /// <summary>
        /// Bitmap cached across paints; null means the next image paint loads it again from
        /// basePath.
        /// </summary>
        protected Image loadedImage;
        /// <summary>
        /// Watches the one cached file; its events clear prevResolvedName so the cache is rebuilt
        /// on the next paint.
        /// </summary>
        protected FileSystemWatcher imageWatcher;
        /// <summary>
        /// Resolved file name the cache and watcher belong to; null never equals a real name, which
        /// forces InvalidateImage on the next paint.
        /// </summary>
        protected string prevResolvedName;

        [DisplayName("Dateiname")]
        [Description("Der Dateiname des angezeigten Bilds.")]
        [Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        [Category("Darstellung")]
        public virtual string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                // Only the empty string falls back to the default element's file name, and only
                // once LoadFromXml has set a default; null is stored as is.
                fileName = (value == "" && defaultImage != null) ? defaultImage.FileName : value;
                OnPropertyChanged("FileName");
            }
        }
        protected string fileName;

        [Description("Legt fest, ob das Bild im ursprünglichen Seitenverhältnis angezeigt wird.")]
        [Category("Darstellung")]
        [DisplayName("Seitenverhältnis")]
        public virtual bool KeepAspectRatio
        {
            get
            {
                return keepAspectRatio;
            }
            set
            {
                keepAspectRatio = value;
                OnPropertyChanged("KeepAspectRatio");
            }
        }
        protected bool keepAspectRatio;

        [Category("Darstellung")]
        [DisplayName("Füllfarbe")]
        [Description("Die Füllfarbe des Elements.")]
        public OsdColor BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                // An empty colour is replaced by the default element's colour when one exists, so
                // clearing the value restores the inherited colour.
                backColor = (!value.IsEmpty || defaultImage == null) ? value : defaultImage.BackColor;
                OnPropertyChanged("BackColor");
            }
        }
        protected OsdColor backColor;

        [Category("Darstellung")]
        [ReadOnly(true)]
        [DefaultValue(0)]
        [Description("Die Kurvenlänge für Rechtecke mit abgerundeten Ecken. (Wird nicht unterstützt.)")]
        [DisplayName("Kurvenlänge")]
        public int Corner
        {
            get
            {
                return corner;
            }
            set
            {
                corner = value;
                OnPropertyChanged("Corner");
            }
        }
        /// <summary>
        /// Stored and round-tripped through XML but never read by Paint.
        /// </summary>
        protected int corner;

        [Category("Darstellung")]
        [DefaultValue(OsdImageType.Image)]
        [DisplayName("Typ")]
        [Description("Der Typ des Bild-/Grafikelements. (Wird nur teilweise unterstützt.)")]
        public OsdImageType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;

                // A type switch drops the cached bitmap and watcher, so returning to Image later
                // loads the file afresh.
                InvalidateImage();

                OnPropertyChanged("Type");
            }
        }
        protected OsdImageType type;

        [DisplayName("Rahmenbreite")]
        [DefaultValue(0)]
        [Description("Die Breite des Rahmens um das Element.")]
        [Category("Darstellung")]
        public int OutlineWidth
        {
            get
            {
                return outlineWidth;
            }
            set
            {
                // Not range-checked; zero or negative values draw no outline because Paint tests
                // outlineWidth > 0.
                outlineWidth = value;
                OnPropertyChanged("OutlineWidth");
            }
        }
        protected int outlineWidth;

        [Description("Die Farbe des Rahmens um das Element.")]
        [DisplayName("Rahmenfarbe")]
        [Category("Darstellung")]
        public OsdColor OutlineColor
        {
            get
            {
                return outlineColor;
            }
            set
            {
                outlineColor = (!value.IsEmpty || defaultImage == null) ? value : defaultImage.OutlineColor;
                OnPropertyChanged("OutlineColor");
            }
        }
        protected OsdColor outlineColor;

        public override void Dispose()
        {
            // Releases the bitmap and stops the watcher before the base cleanup; InvalidateImage
            // itself tolerates repeated calls.
            InvalidateImage();
            base.Dispose();
        }


        /// <summary>
        /// Disposes and clears both cached objects. The nulls matter, since Paint recreates the
        /// watcher and reloads the image only when these fields are null.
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

        /// <summary>
        /// Element whose values fill in empty names and colours in the setters; set by LoadFromXml
        /// and null until then.
        /// </summary>
        protected OsdSubImage defaultImage = null;

        public override void Paint(Graphics g, Rectangle parentRectangle)
        {
            // Location is relative to the parent, so it is shifted by the parent's origin; e.g.
            // (10,5) inside a parent at (100,50) draws at (110,55).
            Point absLocation = location;
            absLocation.Offset(parentRectangle.Location);

            if (Type == OsdImageType.Image)
            {
                // A missing name or "-" draws nothing at all, not even the error box.
                if (!string.IsNullOrEmpty(fileName) && fileName != "-")
                {
                    try
                    {
                        string resolvedName = fileName;
                        // With variable resolution on, the name can change between paints without
                        // any property change, which is why the cache is keyed by the resolved
                        // name.
                        if (OsdControl.ResolveVariables)
                        {
                            resolvedName = DvbViewerConnection.Instance.ResolveVariables(resolvedName);
                        }
                        // Also true after a watcher event set prevResolvedName to null, so an
                        // unchanged name is still reloaded.
                        if (resolvedName != prevResolvedName)
                        {
                            InvalidateImage();
                            prevResolvedName = resolvedName;
                        }
                        if (imageWatcher == null && !string.IsNullOrEmpty(resolvedName))
                        {
                            // The filter is the resolved name itself, so the watcher reacts to
                            // that one file in basePath.
                            imageWatcher = new FileSystemWatcher(basePath, resolvedName);
                            imageWatcher.Changed += new FileSystemEventHandler(imageWatcher_Changed);
                            imageWatcher.Created += new FileSystemEventHandler(imageWatcher_Changed);
                            imageWatcher.Deleted += new FileSystemEventHandler(imageWatcher_Changed);
                            imageWatcher.Renamed += new RenamedEventHandler(imageWatcher_Changed);
                            imageWatcher.EnableRaisingEvents = true;
                        }
                        if (loadedImage == null)
                        {
                            // If loading throws, loadedImage stays null and the catch draws the
                            // error box; each later paint tries the load again.
                            loadedImage = Common.LoadImage(Path.Combine(basePath, resolvedName));
                        }
                        if (KeepAspectRatio)
                        {
                            // Fits the bitmap inside the element at the smaller ratio. E.g. a
                            // 400x100 bitmap in a 200x100 element gives min(0.5, 1.0) = 0.5 and a
                            // 200x50 rectangle, anchored at the top-left rather than centred.
                            float scale = Math.Min((float)Width / loadedImage.Width, (float)Height / loadedImage.Height);
                            Rectangle r = new Rectangle(0, 0, (int)Math.Round(loadedImage.Width * scale), (int)Math.Round(loadedImage.Height * scale));
                            r.Offset(absLocation);
                            g.DrawImage(loadedImage, r, new Rectangle(new Point(0, 0), loadedImage.Size), GraphicsUnit.Pixel);
                        }
                        else
                        {
                            // Stretches to Size, ignoring the bitmap's proportions.
                            g.DrawImage(loadedImage, new Rectangle(absLocation, size));
                        }
                    }
                    catch
                    {
                        // Any failure in resolving, watching, loading or drawing ends here and
                        // shows a dark red box with a cross over the element's bounds.
                        Pen p = new Pen(Color.DarkRed);
                        try
                        {
                            // Width - 1 and Height - 1 because DrawRectangle covers one pixel more
                            // than the given size in each direction.
                            g.DrawRectangle(p, new Rectangle(absLocation, new Size(Width - 1, Height - 1)));
                            // Anti-aliasing is switched on for the diagonals only, and the
                            // caller's mode is restored afterwards.
                            SmoothingMode sm = g.SmoothingMode;
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            g.DrawLine(p, absLocation.X, absLocation.Y, absLocation.X + Width - 1, absLocation.Y + Height - 1);
                            g.DrawLine(p, absLocation.X, absLocation.Y + Height - 1, absLocation.X + Width - 1, absLocation.Y);
                            g.SmoothingMode = sm;
                        }
                        finally
                        {
                            p.Dispose();
                        }
                    }
                }
            }
            else
            {
                // Rectangle, Ellipse and RoundRectangle all take this branch and are drawn as a
                // filled rectangle; Corner is not applied.
                Brush b = new SolidBrush((Color)backColor);
                try
                {
                    g.FillRectangle(b, new Rectangle(absLocation, size));
                }
                finally
                {
                    b.Dispose();
                }

                if (outlineWidth > 0)
                {
                    // The pen is centred on the rectangle edge by default, so a width of
                    // outlineWidth * 2 puts about outlineWidth pixels inside the element.
                    Pen p = new Pen((Color)outlineColor, outlineWidth * 2);
                    try
                    {
                        g.DrawRectangle(p, new Rectangle(absLocation, new Size(Width - 1, Height - 1)));
                    }
                    finally
                    {
                        p.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Watcher events arrive on a thread-pool thread. Only the resolved name is cleared there,
        /// so the next paint drops the cache and the watcher on its own thread; a repaint is
        /// requested.
        /// </summary>
        void imageWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            prevResolvedName = null;
            OnPaintRequested();
        }

        public override void LoadFromXml(XmlElement xel, OsdSubcontrol defaultValue)
        {
            // Without an image default a fresh element is used, and it is filled from
            // OsdImage.DefaultImage below.
            OsdSubImage di = defaultValue as OsdSubImage ?? new OsdSubImage();
            defaultImage = di;
            // Setting through the properties raises change notifications on the default, and its
            // Type setter clears its cache.
            if (!di.IsLoaded)
            {
                di.BackColor = OsdImage.DefaultImage.BackColor;
                di.Corner = OsdImage.DefaultImage.Corner;
                di.FileName = OsdImage.DefaultImage.FileName;
                di.KeepAspectRatio = OsdImage.DefaultImage.KeepAspectRatio;
                di.OutlineColor = OsdImage.DefaultImage.OutlineColor;
                di.OutlineWidth = OsdImage.DefaultImage.OutlineWidth;
                di.Type = OsdImage.DefaultImage.Type;
            }

            // Runs after defaultImage is set. The fields below are then written directly,
            // bypassing the setters, so no notifications are raised and the cache is not
            // invalidated here.
            base.LoadFromXml(xel, defaultValue);

            // A missing attribute and an empty one both end up with the default's file name.
            fileName = Common.GetXmlString(xel, "texture", di.FileName);
            if (fileName == "")
            {
                fileName = di.FileName;
            }

            keepAspectRatio = Common.GetXmlBool(xel, "keepaspectratio", di.KeepAspectRatio);

            backColor = Common.GetXmlColor(xel, "color", di.BackColor);
            corner = Common.GetXmlInt(xel, "corner", di.Corner);

            // Matched case-insensitively; a missing or unknown value becomes Image, and the
            // default's Type is not consulted.
            switch (Common.GetXmlString(xel, "graphicstyp", "").ToLower())
            {
                case "image":
                    type = OsdImageType.Image;
                    break;

                case "rectangle":
                    type = OsdImageType.Rectangle;
                    break;

                case "ellipse":
                    type = OsdImageType.Ellipse;
                    break;

                case "roundrect":
                    type = OsdImageType.RoundRectangle;
                    break;

                default:
                    type = OsdImageType.Image;
                    break;
            }

            outlineWidth = Common.GetXmlInt(xel, "outline", di.OutlineWidth);

            outlineColor = Common.GetXmlColor(xel, "outlinecolor", di.OutlineColor);
        }

        protected override void ToXmlLocal(XmlElement xel, bool references)
        {
            base.ToXmlLocal(xel, references);

            // Compares against defaultValue, while the setters use defaultImage; without an image
            // default, a fresh element supplies the comparison values.
            OsdSubImage di = defaultValue as OsdSubImage ?? new OsdSubImage();

            Common.AddXml(xel, "texture", fileName, di.FileName, references);
            Common.AddXml(xel, "keepaspectratio", keepAspectRatio, di.KeepAspectRatio, references);
            Common.AddXml(xel, "color", backColor, di.BackColor, references);
            Common.AddXml(xel, "corner", corner, di.Corner, references);
            // Image is left out unless references is set, which matches LoadFromXml reading a
            // missing graphicstyp as Image.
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
            Common.AddXml(xel, "outline", outlineWidth, di.OutlineWidth, references);
            Common.AddXml(xel, "outlinecolor", outlineColor, di.OutlineColor, references);
        }


        public override string ToString()
        {
            return "SubImage: " + fileName + " {" + description + "}";
        }

        /// <summary>
        /// Copies the stored values only, without notifications. The cached bitmap and watcher stay
        /// with this instance, and Paint refreshes them when the resolved file name differs.
        /// </summary>
        public void UpdateFrom(OsdSubImage other)
        {
            base.UpdateFrom(other);
            fileName = other.fileName;
            keepAspectRatio = other.keepAspectRatio;
            backColor = other.backColor;
            corner = other.corner;
            type = other.type;
            outlineWidth = other.outlineWidth;
            outlineColor = other.outlineColor;
        }
    }
}
