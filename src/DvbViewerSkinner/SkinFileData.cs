/*
 * Represents one skin page file. The constructor derives a display name and a page kind (template,
 * popup, overlay) from the file name. Load parses the XML into page attributes, background
 * settings and a list of OSD controls. Save rebuilds the XML from that state and writes it after
 * moving the old file to a .bak copy. Edits arrive through the property setters or through the
 * collection wrapper returned by Controls, which is handed callbacks leading to OnModified.
 * OnModified sets isModified and raises Modified once, until the next completed Load or Save
 * clears the flag. Load must run before the page attributes and controls hold file data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace DvbViewerSkinner
{
    [DefaultProperty("DisplayName")]
    public class SkinFileData : GlobalizedObject
    {
        /// <summary>
        /// Set only at the end of a Load that got through every item. An unsupported item type, an
        /// exception, or never loading leaves it false.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Dirty flag: set by OnModified, cleared only by a completed Load or Save.
        /// </summary>
        private bool isModified;
        /// <summary>
        /// Full path as passed to the constructor; FileName, Directory, both background paths, Load
        /// and Save all derive from it.
        /// </summary>
        private string fileName;
        private string displayName;
        /// <summary>
        /// references, popUp and overlay are decided once in the constructor from the file name and
        /// have no setters. references also selects the XML layout in Save.
        /// </summary>
        private bool references;
        private bool popUp;
        private bool overlay;
        private bool allowOverlay;
        private int defaultItem;
        private bool hasBackground;
        /// <summary>
        /// Background names are stored relative to the Images folder beside the page file; see the
        /// two BackgroundPath properties.
        /// </summary>
        private string defaultBackground;
        private string dynamicBackground;

        public event EventHandler Modified;

        public event PropertyChangedEventHandler PropertyChanged;

        [DisplayName("Dateiname")]
        [Description("Der Dateiname der Skin-Seite.")]
        [Category("Datei")]
        public string FileName
        {
            get { return Path.GetFileName(fileName); }
        }

        [Category("Datei")]
        [Description("Das Verzeichnis, in dem die Skin-Dateien gespeichert sind.")]
        [DisplayName("Verzeichnis")]
        public string Directory
        {
            get { return Path.GetDirectoryName(fileName); }
        }

        [Description("Die Anzahl der Objekte auf dieser Skin-Seite.")]
        [Category("Datei")]
        [DisplayName("Anzahl Objekte")]
        public int ObjectCount
        {
            // Counts every object in the list, including a video window that Load appends from the
            // separate videowindow node.
            get { return controls.Count; }
        }

        [Browsable(false)]
        public XmlDocument Xml
        {
            // The document filled by Load. Save builds a fresh document and does not write back
            // into this one.
            get { return xmlDocument; }
        }

        [Browsable(false)]
        public OsdControlCollection Controls
        {
            get
            {
                // A new wrapper is created on every access, but all wrappers share the same
                // controls list, so changes through any of them affect this page. The two
                // callbacks route list changes and item property changes to OnModified.
                return new OsdControlCollection(controls,
                    new OsdControlCollection.VoidDelegate(ItemsChanged),
                    new PropertyChangedEventHandler(Item_PropertyChanged));
            }
        }

        [Browsable(false)]
        public bool IsLoaded
        {
            get { return isLoaded; }
        }

        [Browsable(false)]
        public bool IsModified
        {
            get { return isModified; }
        }

        [Description("Anzeigename der Skin-Seite.")]
        [DisplayName("Anzeigename")]
        [Category("Datei")]
        public string DisplayName
        {
            get { return displayName; }
        }

        [Category("Datei")]
        [Description("Gibt an, ob die Seite Vorlagen enthält.")]
        [DisplayName("Ist Vorlage")]
        public bool IsReferences
        {
            get { return references; }
        }

        [Category("Datei")]
        [Description("Gibt an, ob die Seite eine Popup-Seite ist.")]
        [DisplayName("Ist Popup")]
        public bool IsPopUp
        {
            get { return popUp; }
        }

        [Description("Gibt an, ob die Seite eine Overlay-Seite ist.")]
        [Category("Datei")]
        [DisplayName("Ist Overlay")]
        public bool IsOverlay
        {
            get { return overlay; }
        }

        [Category("Seite")]
        [DefaultValue(false)]
        [DisplayName("")]
        [Description("Legt fest, ob die Seite ein kleines Videobild anzeigen kann (true) oder ob das Videobild im Hintergrund in voller Größe angezeigt wird (false).")]
        public bool AllowOverlay
        {
            get { return allowOverlay; }
            // Setter pattern shared by the editable properties: store the value, then call
            // OnPropertyChanged. No comparison is made, so assigning the current value still marks
            // the page modified.
            set
            {
                allowOverlay = value;
                OnPropertyChanged("AllowOverlay");
            }
        }

        [Category("Seite")]
        [Description("Die Control-ID des Objekts, das beim Anzeigen der Seite automatisch ausgewählt wird.")]
        [DisplayName("Standard-Control-ID")]
        public int DefaultItem
        {
            get { return defaultItem; }
            set
            {
                defaultItem = value;
                OnPropertyChanged("DefaultItem");
            }
        }

        [Category("Seite")]
        [DefaultValue(false)]
        [DisplayName("")]
        [Description("")]
        public bool HasBackground
        {
            get { return hasBackground; }
            set
            {
                hasBackground = value;
                OnPropertyChanged("HasBackground");
            }
        }

        [DisplayName("Standardhintergrund")]
        [Category("Hintergrund")]
        [Description("Das Hintergrundbild der Seite, das angezeigt wird, wenn kein dynamischer Hintergrund angegeben ist.")]
        [Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        public string DefaultBackground
        {
            get { return defaultBackground; }
            set
            {
                defaultBackground = value;
                OnPropertyChanged("DefaultBackground");
            }
        }

        [DisplayName("Dynamischer Hintergrund")]
        [Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        [Description("Das Hintergrundbild der Seite. Kann Variablen enthalten.")]
        [Category("Hintergrund")]
        public string DynamicBackground
        {
            get { return dynamicBackground; }
            set
            {
                dynamicBackground = value;
                OnPropertyChanged("DynamicBackground");
            }
        }

        [Browsable(false)]
        public string DefaultBackgroundPath
        {
            // Resolves the stored name against the Images folder next to the page. For example,
            // fileName C:\Skins\A\myhome.xml with defaultBackground bg.png gives
            // C:\Skins\A\Images\bg.png. A null name yields just the Images folder path.
            get { return Path.Combine(Path.GetDirectoryName(fileName), "Images\\" + defaultBackground); }
        }

        [Browsable(false)]
        public string DynamicBackgroundPath
        {
            get { return Path.Combine(Path.GetDirectoryName(fileName), "Images\\" + dynamicBackground); }
        }

        /// <summary>
        /// Initialised inline so Xml and Controls are usable before Load; Load fills this document
        /// in place.
        /// </summary>
        private XmlDocument xmlDocument = new XmlDocument();
        private List<OsdControl> controls = new List<OsdControl>();

        /// <summary>
        /// Only stores the path and classifies the page; nothing is read from disk until Load.
        /// </summary>
        public SkinFileData(string fileName)
        {
            this.fileName = fileName;
            displayName = Path.GetFileNameWithoutExtension(fileName);
            // The name without extension is matched case-insensitively through ToLower. For
            // example, MyHome.xml gives Hauptmenü with popUp set. An unknown name such as
            // custom.xml falls to the default branch and becomes (custom) with all three kind
            // flags false.
            switch (displayName.ToLower())
            {
                // Only this name marks the page as a template file, which changes the element
                // names Load and Save use.
                case "references":
                    displayName = "Vorlagen";
                    references = true;
                    break;
                case "dialogdatetime":
                    displayName = "Datum-/Zeit-Dialog";
                    popUp = true;
                    break;
                case "dialoginfo":
                    displayName = "Info-Dialog";
                    popUp = true;
                    break;
                case "dialogok":
                    displayName = "(dialogok)";
                    popUp = true;
                    break;
                case "dialogpopupmenu":
                    displayName = "(dialogpopupmenu)";
                    popUp = true;
                    break;
                case "dialogprogress":
                    displayName = "Fortschrittsdialog";
                    popUp = true;
                    break;
                case "dialogselect":
                    displayName = "Auswahldialog für FreeDB-Einträge";
                    break;
                case "dialogselect2":
                    displayName = "(dialogselect2)";
                    popUp = true;
                    break;
                case "dialogyesno":
                    displayName = "Ja-/Nein-Dialog";
                    popUp = true;
                    break;
                case "dlgimage":
                    displayName = "(dlgimage)";
                    overlay = true;
                    break;
                case "duration":
                    displayName = "(duration)";
                    popUp = true;
                    break;
                case "home":
                    displayName = "Menüansicht (Media Center, System)";
                    break;
                case "myalarms":
                    displayName = "System: Alarme";
                    break;
                case "mycam":
                    displayName = "CAM-Menü";
                    break;
                case "mychannels":
                    displayName = "Kanalliste mit EPG";
                    break;
                case "myclock":
                    displayName = "Uhrzeit-Einblendung";
                    overlay = true;
                    break;
                case "mycomputer":
                    displayName = "Media Center: Computer";
                    break;
                case "myepg":
                    displayName = "EPG-Detailansicht";
                    break;
                case "myepgchannel":
                    displayName = "EPG-Übersicht eines Kanals";
                    break;
                case "myepgsearch":
                    displayName = "EPG-Suchergebnis";
                    break;
                case "myhome":
                    displayName = "Hauptmenü";
                    popUp = true;
                    break;
                case "myinput":
                    displayName = "(myinput)";
                    popUp = true;
                    break;
                case "myminiepg":
                    displayName = "Kanalinfo (Mini-EPG)";
                    popUp = true;
                    break;
                case "myminiepg2":
                    displayName = "(myminiepg2)";
                    popUp = true;
                    break;
                case "mymusicfiles":
                    displayName = "Media Center: Musik";
                    break;
                case "mymusicplaylist":
                    displayName = "Media Center: Playlist";
                    break;
                case "myosknum":
                    displayName = "(myosknum)";
                    popUp = true;
                    break;
                case "myoskshort":
                    displayName = "(myOSKShort, für COM-Schnittstelle)";
                    popUp = true;
                    break;
                case "mypics":
                    displayName = "Media Center: Bilder";
                    break;
                case "myrecordings":
                    displayName = "Aufnahmenliste";
                    break;
                case "myrss":
                    displayName = "Media Center: Nachrichten";
                    break;
                case "mysysinfo":
                    displayName = "Systeminformationen";
                    break;
                case "mytimer":
                    displayName = "Timerliste";
                    break;
                case "mytvguide":
                    displayName = "Timeline (Programmübersicht)";
                    break;
                case "myvideo":
                    displayName = "Media Center: Videos";
                    break;
                case "myvolume":
                    displayName = "Lautstärke";
                    overlay = true;
                    break;
                case "myweather":
                    displayName = "Media Center: Wetter";
                    break;
                case "setaspect":
                    displayName = "Bildseitenverhältnis";
                    popUp = true;
                    break;
                case "setcolor":
                    displayName = "Helligkeit, Kontrast, Farbe";
                    popUp = true;
                    break;
                case "seteq":
                    displayName = "Equalizer-Einstellung";
                    break;
                case "setfavorites":
                    displayName = "Favoriten-Editor";
                    break;
                case "setmusic":
                    displayName = "Musik- und Video-Einstellungen";
                    popUp = true;
                    break;
                case "setpictures":
                    displayName = "Bilder-Einstellungen";
                    popUp = true;
                    break;
                case "settimeline":
                    displayName = "Timeline-Optionen";
                    popUp = true;
                    break;
                case "setzoom":
                    displayName = "Bildlage und Größe";
                    popUp = true;
                    break;
                case "slideshow":
                    displayName = "(slideshow)";
                    overlay = true;
                    break;
                case "tvwindow":
                    displayName = "(tvwindow)";
                    overlay = true;
                    break;
                case "videoinfo":
                    displayName = "Diverse Anzeigen";
                    overlay = true;
                    break;
                default:
                    displayName = "(" + displayName + ")";
                    break;
            }
        }

        public void Load()
        {
            // Page-level attributes are read from the root element, matching where Save writes
            // them.
            Common.ReadXmlFile(xmlDocument, fileName);
            allowOverlay = Common.GetXmlAttrBool(xmlDocument.DocumentElement, "allowoverlay");
            defaultItem = Common.GetXmlAttrInt(xmlDocument.DocumentElement, "default");
            hasBackground = Common.GetXmlAttrBool(xmlDocument.DocumentElement, "hasbg");

            // Goes through the wrapper, so clearing and adding use the same callbacks as user
            // edits. The isModified reset at the end undoes any marking they cause.
            OsdControlCollection items = Controls;
            items.Clear();
            // Control images are resolved against the Images folder beside the page file.
            string imagesDir = Path.Combine(Path.GetDirectoryName(fileName), "Images");
            string xpath;
            // Template files have a controls root with control children; every other page uses
            // screen/items/item. This test uses the file name directly, which gives the same
            // answer as the references flag set by the constructor.
            if (Path.GetFileNameWithoutExtension(fileName).ToLowerInvariant() == "references")
                xpath = "/controls/control";
            else
                xpath = "/screen/items/item";

            foreach (XmlNode node in xmlDocument.SelectNodes(xpath))
            {
                try
                {
                    // Common.ControlFromXml picks the control class from the element; null means
                    // the type is not supported.
                    OsdControl control = Common.ControlFromXml((XmlElement)node, imagesDir);
                    if (control != null)
                    {
                        // Each created control then reads its own settings from the same element
                        // before it joins the list.
                        control.LoadFromXml((XmlElement)node, false);
                        items.Add(control);
                    }
                    else
                    {
                        string type = node.SelectSingleNode("type").InnerText;
                        MessageBox.Show("Die Seite " + Path.GetFileName(fileName) + " enthält einen nicht unterstützten Objekttyp (" + type + ") und kann deshalb nicht geladen werden.",
                            "Nicht unterstützter Objekttyp", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // Stops at the first unsupported item. Controls added so far stay in the
                        // list, the backgrounds and video window are not read, and isLoaded stays
                        // false.
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while reading an item is shown in full and ends the load the
                    // same way as an unsupported type.
                    MessageBox.Show("Fehler beim Laden der Seite.\n\n" + ex.ToString(), "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // The video window is stored outside items and is appended last to the same list, so
            // Save must pick it out again by type.
            XmlNode videoNode = xmlDocument.SelectSingleNode("/screen/videowindow");
            if (videoNode != null)
            {
                OsdVideoWindow videoWindow = new OsdVideoWindow();
                videoWindow.LoadFromXml((XmlElement)videoNode, false);
                items.Add(videoWindow);
            }

            // Background names are only overwritten when a backdrop node exists; otherwise they
            // keep their previous values.
            XmlNode backdropNode = xmlDocument.SelectSingleNode("/screen/backdrop");
            if (backdropNode != null)
            {
                defaultBackground = Common.GetXmlAttrString((XmlElement)backdropNode, "defaultfile");
                dynamicBackground = Common.GetXmlAttrString((XmlElement)backdropNode, "dynamicfile");
            }

            // Reached only when every item was loaded.
            isLoaded = true;
            isModified = false;
        }

        public void TouchFonts()
        {
            // Forwards to each control in list order, including a loaded video window.
            foreach (OsdControl control in controls)
                control.TouchFonts();
        }

        public void Save(SkinData skinData)
        {
            // The file is rebuilt from the in-memory state in a new document, so only the elements
            // and attributes written below end up in it.
            XmlDocument doc = new XmlDocument();
            string itemName;
            XmlNode itemsNode;
            // Template layout: the controls root holds control elements directly. Page layout: the
            // screen root holds an items element for item children.
            if (references)
            {
                itemsNode = doc.CreateElement("controls");
                doc.AppendChild(itemsNode);
                itemName = "control";
            }
            else
            {
                doc.AppendChild(doc.CreateElement("screen"));
                itemsNode = doc.CreateElement("items");
                doc.DocumentElement.AppendChild(itemsNode);
                itemName = "item";
            }

            if (references)
            {
                // Template files carry the skin size from skinData as width and height children of
                // a skin element. This is the only use of skinData, so page files ignore it.
                XmlElement skinElement = doc.CreateElement("skin");
                doc.DocumentElement.AppendChild(skinElement);
                Common.AddXml(skinElement, "width", skinData.Size.Width);
                Common.AddXml(skinElement, "height", skinData.Size.Height);
            }
            else
            {
                // Page files get the same root attributes Load reads, plus a version attribute
                // holding the application's product version.
                Common.AddXmlAttr(doc.DocumentElement, "default", defaultItem);
                Common.AddXmlAttr(doc.DocumentElement, "allowoverlay", allowOverlay);
                Common.AddXmlAttr(doc.DocumentElement, "hasbg", hasBackground);
                Common.AddXmlAttr(doc.DocumentElement, "version", "Contoso DvbViewerSkinner " + Application.ProductVersion);
                // A backdrop element is written when either background is set, and it then gets
                // both attributes.
                if (!string.IsNullOrEmpty(defaultBackground) || !string.IsNullOrEmpty(dynamicBackground))
                {
                    XmlElement backdropElement = doc.CreateElement("backdrop");
                    doc.DocumentElement.AppendChild(backdropElement);
                    Common.AddXmlAttr(backdropElement, "defaultfile", defaultBackground);
                    Common.AddXmlAttr(backdropElement, "dynamicfile", dynamicBackground);
                }
            }

            foreach (OsdControl control in controls)
            {
                // For pages, the video window goes to a videowindow element under the root;
                // template files leave it out. All other controls go into the items container in
                // list order.
                if (control is OsdVideoWindow)
                {
                    if (!references)
                    {
                        XmlElement videoElement = doc.CreateElement("videowindow");
                        doc.DocumentElement.AppendChild(videoElement);
                        control.ToXml(videoElement, references);
                    }
                }
                else
                {
                    XmlElement itemElement = doc.CreateElement(itemName);
                    itemsNode.AppendChild(itemElement);
                    control.ToXml(itemElement, references);
                }
            }

            // The existing file becomes the backup before the new content is written. For example,
            // myhome.xml is moved to myhome.xml.bak after any older myhome.xml.bak is deleted.
            string backupFileName = fileName + ".bak";
            File.Delete(backupFileName);
            File.Move(fileName, backupFileName);
            Common.SaveXmlFile(doc, fileName);
            // Clearing the flag here means the next edit raises Modified again.
            isModified = false;
        }

        /// <summary>
        /// Handed to each Controls wrapper, so list changes count as modifications.
        /// </summary>
        private void ItemsChanged()
        {
            OnModified();
        }

        private void Item_PropertyChanged(object sender, EventArgs e)
        {
            OnModified();
        }

        /// <summary>
        /// Marks the page modified before notifying PropertyChanged listeners, so handlers already
        /// see IsModified as true.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            OnModified();
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnModified()
        {
            // Only the change to modified raises the event. Three edits after a save raise
            // PropertyChanged three times but Modified once.
            if (!isModified)
            {
                isModified = true;
                if (Modified != null)
                    Modified(this, EventArgs.Empty);
            }
        }
    }
}
