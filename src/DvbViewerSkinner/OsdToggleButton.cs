/*
 * Defines an on-screen toggle button control that carries four navigation target IDs, action,
 * application and script settings, a text offset, a hyperlink, four background images and a label.
 * The five subcontrol objects are created with the instance and registered with the base class in
 * the constructor. LoadFromXml reads the attributes and LoadSubcontrols reads the subcontrol
 * elements. ToXmlLocal and SubcontrolsToXml write them back. Missing values are filled from a
 * shared static default instance, and UpdateFrom copies settings between instances in place.
 */
namespace DvbViewerSkinner
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml;


    public class OsdToggleButton : OsdControl, INavigatableOsdControl
    {
        /// <summary>
        /// Its name starts with "Default", so GlobalizedPropertyDescriptor.ShouldSerializeValue
        /// finds it by reflection over public static properties. It then compares each edited
        /// property with this shared instance's value to decide what the property grid treats as
        /// changed.
        /// </summary>
        public static OsdToggleButton DefaultToggleButton { get { return defaultToggleButton; } }


        #region Public properties

        /// <summary>
        /// The navigation properties hold control IDs, with 0 as the declared default. LoadFromXml
        /// also falls back to a literal 0, not to the default instance.
        /// </summary>
        [DefaultValue(0)]
        [Category("Navigation"), DisplayName("Hoch")]
        [Description("Die ID des Steuerelements, zu dem von diesem Element aus nach oben navigiert wird.")]
        public int ControlUp
        {
            get { return controlUp; }
            set { controlUp = value; OnPropertyChanged("ControlUp"); }
        }

        [DefaultValue(0)]
        [Category("Navigation"), DisplayName("Runter")]
        [Description("Die ID des Steuerelements, zu dem von diesem Element aus nach unten navigiert wird.")]
        public int ControlDown
        {
            get { return controlDown; }
            set { controlDown = value; OnPropertyChanged("ControlDown"); }
        }

        [DefaultValue(0)]
        [Category("Navigation"), DisplayName("Links")]
        [Description("Die ID des Steuerelements, zu dem von diesem Element aus nach links navigiert wird.")]
        public int ControlLeft
        {
            get { return controlLeft; }
            set { controlLeft = value; OnPropertyChanged("ControlLeft"); }
        }

        [DefaultValue(0)]
        [Category("Navigation"), DisplayName("Rechts")]
        [Description("Die ID des Steuerelements, zu dem von diesem Element aus nach rechts navigiert wird.")]
        public int ControlRight
        {
            get { return controlRight; }
            set { controlRight = value; OnPropertyChanged("ControlRight"); }
        }

        /// <summary>
        /// The editable value is the string form used by ActionListConverter. When saving,
        /// ToXmlLocal turns it into an ID through ActionListConverter.GetID.
        /// </summary>
        [TypeConverter(typeof(ActionListConverter))]
        [Category("Verhalten"), DisplayName("Aktion")]
        [Description("Die Aktion, die durch die Schaltfläche ausgelöst wird.")]
        public string Action
        {
            get { return action; }
            set { action = value; OnPropertyChanged("Action"); }
        }

        [Category("Verhalten"), DisplayName("Anwendung")]
        [Description("Der im Verhalten 'StartApplication' zu startende Anwendungspfad\r\nDieser Pfad kann Variablen wie %date% enthalten.")]
        public string Application
        {
            get { return application; }
            set { application = value; OnPropertyChanged("Application"); }
        }

        [Category("Verhalten"), DisplayName("Argumente")]
        [Description("Die im Verhalten 'StartApplication' übergebenen Anwendungsargumente.\r\nDiese Argumente können Variablen wie %date% enthalten.")]
        public string Arguments
        {
            get { return arguments; }
            set { arguments = value; OnPropertyChanged("Arguments"); }
        }

        /// <summary>
        /// Stored the same way as Action. ScriptFunctionListConverter supplies the choices, and
        /// GetID produces the value written to XML under the "script" attribute.
        /// </summary>
        [TypeConverter(typeof(ScriptFunctionListConverter))]
        [Category("Verhalten"), DisplayName("Skriptfunktion")]
        [Description("Die im Verhalten 'Script' aufzurufende Skriptfunktion.")]
        public string ScriptFunction
        {
            get { return scriptFunction; }
            set { scriptFunction = value; OnPropertyChanged("ScriptFunction"); }
        }

        /// <summary>
        /// Shifts only the label, not the background image. Paint places the label at this X
        /// position and shrinks its width by the same amount.
        /// </summary>
        [DefaultValue(0)]
        [Category("Layout"), DisplayName("Text X Versatz")]
        [Description("Die Breite in Pixeln, um die der Text vom linken Rand nach rechts verschoben wird.")]
        public int TextOffsetX
        {
            get { return textOffsetX; }
            set { textOffsetX = value; OnPropertyChanged("TextOffsetX"); }
        }

        [TypeConverter(typeof(HyperlinkListConverter))]
        [Category("Navigation"), DisplayName("Hyperlink")]
        [Description("Die Variable, die auf Grundlage der im Erweiterungsmenü jedes Felds angezeigten Einträge ausgewählt wird.\r\nHiermit kann auf verschiedene Erweiterungsmenüeinträge verlinkt werden.")]
        public string Hyperlink
        {
            get { return hyperlink; }
            set { hyperlink = value; OnPropertyChanged("Hyperlink"); }
        }

        /// <summary>
        /// Replacing one of these image objects through a setter only swaps the field. The
        /// constructor registered the original object with AddSubcontrol.
        /// </summary>
        [Category("Unterelemente"), DisplayName("Bild 'Fokus'")]
        [Description("Das Bild, das im Hintergrund einer ausgewählten Schaltfläche angezeigt wird.")]
        public OsdButtonImage FocusImage
        {
            get { return focusImage; }
            set { focusImage = value; OnPropertyChanged("FocusImage"); }
        }

        [Category("Unterelemente"), DisplayName("Bild 'Kein Fokus'")]
        [Description("Das Bild, das im Hintergrund einer nicht ausgewählten Schaltfläche angezeigt wird.")]
        public OsdButtonImage NoFocusImage
        {
            get { return noFocusImage; }
            set { noFocusImage = value; OnPropertyChanged("NoFocusImage"); }
        }

        [Category("Unterelemente"), DisplayName("Bild 'Fokus (Umgeschaltet)'")]
        [Description("Das Bild, das im Hintergrund einer ausgewählten und umgeschaltenen Schaltfläche angezeigt wird.")]
        public OsdButtonImage ToggledFocusImage
        {
            get { return toggledFocusImage; }
            set { toggledFocusImage = value; OnPropertyChanged("ToggledFocusImage"); }
        }

        [Category("Unterelemente"), DisplayName("Bild 'Kein Fokus (Umgeschaltet)'")]
        [Description("Das Bild, das im Hintergrund einer nicht ausgewählten und umgeschaltenen Schaltfläche angezeigt wird.")]
        public OsdButtonImage ToggledNoFocusImage
        {
            get { return toggledNoFocusImage; }
            set { toggledNoFocusImage = value; OnPropertyChanged("ToggledNoFocusImage"); }
        }

        [Category("Unterelemente"), DisplayName("Beschriftung")]
        [Description("Der Text, der auf der Schaltfläche angezeigt wird.")]
        public OsdButtonLabel Label
        {
            get { return label; }
            set { label = value; OnPropertyChanged("Label"); }
        }

        /// <summary>
        /// No field of its own. Reading and writing go straight to the label subcontrol's Text, so
        /// the change is reported under the "Label" property name.
        /// </summary>
        [Category("Darstellung"), DisplayName("Text")]
        [Description("Der im Element angezeigte Text.")]
        public string Text
        {
            get { return label.Text; }
            set { label.Text = value; OnPropertyChanged("Label"); }
        }

        #endregion


        #region Protected fields

        protected int controlUp;
        protected int controlDown;
        protected int controlLeft;
        protected int controlRight;

        protected string action;
        protected string application;
        protected string arguments;
        protected string scriptFunction;

        protected int textOffsetX; // TextOffset.X

        protected string hyperlink;

        /// <summary>
        /// The subcontrols are created by field initializers, which run before the constructor
        /// body, so the constructor can register existing objects. UpdateFrom later copies into
        /// these same objects instead of replacing them.
        /// </summary>
        protected OsdButtonImage focusImage = new OsdButtonImage();
        protected OsdButtonImage noFocusImage = new OsdButtonImage();
        protected OsdButtonImage toggledFocusImage = new OsdButtonImage();
        protected OsdButtonImage toggledNoFocusImage = new OsdButtonImage();
        protected OsdButtonLabel label = new OsdButtonLabel();

        #endregion


        #region Constructor

        /// <summary>
        /// Registers the five subcontrols with the base control under their property names.
        /// </summary>
        public OsdToggleButton()
        {
            AddSubcontrol(FocusImage, "FocusImage");
            AddSubcontrol(NoFocusImage, "NoFocusImage");
            AddSubcontrol(ToggledFocusImage, "ToggledFocusImage");
            AddSubcontrol(ToggledNoFocusImage, "ToggledNoFocusImage");
            AddSubcontrol(Label, "Label");
        }

        #endregion


        #region Drawing

        /// <summary>
        /// Draws only two layers. The toggled-focus image is stretched over the whole control from
        /// (0,0), and the label is drawn over it. For a 200×30 control with textOffsetX 20, the
        /// label is placed at (20,0) with size 180×30. A negative offset makes the label wider than
        /// the control.
        /// </summary>
        public override void Paint(Graphics g)
        {
            ToggledFocusImage.Location = new Point(0, 0);
            ToggledFocusImage.Size = this.Size;
            ToggledFocusImage.Paint(g, Rectangle);

            Label.Location = new Point(textOffsetX, 0);
            Label.Size = new Size(Width - textOffsetX, Height);
            Label.Paint(g, Rectangle);
        }

        #endregion


        #region Serialization

        /// <summary>
        /// Base attributes are loaded first. Each attribute missing from the element takes the
        /// static default instance's value, except the navigation IDs, which fall back to 0.
        /// </summary>
        public override void LoadFromXml(XmlElement xel, bool references)
        {
            base.LoadFromXml(xel, references);

            controlUp = Common.GetXmlInt(xel, "up", 0);
            controlDown = Common.GetXmlInt(xel, "down", 0);
            controlLeft = Common.GetXmlInt(xel, "left", 0);
            controlRight = Common.GetXmlInt(xel, "right", 0);

            action = Common.GetXmlString(xel, "action", DefaultToggleButton.Action);
            application = Common.GetXmlString(xel, "application", DefaultToggleButton.Application);
            arguments = Common.GetXmlString(xel, "arguments", DefaultToggleButton.Arguments);
            scriptFunction = Common.GetXmlString(xel, "script", DefaultToggleButton.ScriptFunction);

            textOffsetX = Common.GetXmlInt(xel, "textoffsetx", DefaultToggleButton.TextOffsetX);

            hyperlink = Common.GetXmlString(xel, "hyperlink", DefaultToggleButton.Hyperlink);

            // The action, script and hyperlink strings read from XML are passed through their
            // converter's MatchValue before being kept. This happens after the defaults are
            // applied, so default values go through it too.
            ActionListConverter actionConverter = new ActionListConverter();
            action = actionConverter.MatchValue(action, null);

            ScriptFunctionListConverter scriptFunctionConverter = new ScriptFunctionListConverter();
            scriptFunction = scriptFunctionConverter.MatchValue(scriptFunction, null);

            HyperlinkListConverter hyperlinkConverter = new HyperlinkListConverter();
            hyperlink = hyperlinkConverter.MatchValue(hyperlink, null);
        }

        /// <summary>
        /// The description attribute is lower-cased before matching, so case does not matter, and
        /// descriptions with no case here are skipped. The names are crossed: "imgaltfocus" and
        /// "imgaltnofocus" load FocusImage and NoFocusImage, while "imgfocus" and "imgnofocus" load
        /// the Toggled images. So an element described "ImgFocus" ends up in ToggledFocusImage.
        /// </summary>
        public override void LoadSubcontrols(XmlElement xel, bool references)
        {
            base.LoadSubcontrols(xel, references);

            foreach (XmlNode scnl in xel.SelectNodes("subcontrols/control"))
            {
                switch (Common.GetXmlString((XmlElement)scnl, "description", "").ToLower())
                {
                    case "imgaltfocus":
                        FocusImage.LoadFromXml((XmlElement)scnl, DefaultToggleButton.FocusImage);
                        break;
                    case "imgaltnofocus":
                        NoFocusImage.LoadFromXml((XmlElement)scnl, DefaultToggleButton.NoFocusImage);
                        break;
                    case "imgfocus":
                        ToggledFocusImage.LoadFromXml((XmlElement)scnl, DefaultToggleButton.ToggledFocusImage);
                        break;
                    case "imgnofocus":
                        ToggledNoFocusImage.LoadFromXml((XmlElement)scnl, DefaultToggleButton.ToggledNoFocusImage);
                        break;
                    case "buttonlabel":
                        Label.LoadFromXml((XmlElement)scnl, DefaultToggleButton.Label);
                        break;
                }
            }

            // Runs after the loop. Any subcontrol that no element loaded, for example because its
            // description was absent, copies its settings from the matching subcontrol of the
            // default instance.
            if (!FocusImage.IsLoaded)
                FocusImage.UpdateFrom(DefaultToggleButton.FocusImage);
            if (!NoFocusImage.IsLoaded)
                NoFocusImage.UpdateFrom(DefaultToggleButton.NoFocusImage);
            if (!ToggledFocusImage.IsLoaded)
                ToggledFocusImage.UpdateFrom(DefaultToggleButton.ToggledFocusImage);
            if (!ToggledNoFocusImage.IsLoaded)
                ToggledNoFocusImage.UpdateFrom(DefaultToggleButton.ToggledNoFocusImage);
            if (!Label.IsLoaded)
                Label.UpdateFrom(DefaultToggleButton.Label);
        }

        /// <summary>
        /// The navigation IDs are written without a default value. Every other attribute is passed
        /// with the default instance's value and the references flag. The list-backed strings are
        /// first turned into IDs through their converter's GetID, and the default's value goes
        /// through the same conversion.
        /// </summary>
        protected override void ToXmlLocal(XmlElement xel, bool references)
        {
            base.ToXmlLocal(xel, references);

            Common.AddXml(xel, "up", controlUp);
            Common.AddXml(xel, "down", controlDown);
            Common.AddXml(xel, "left", controlLeft);
            Common.AddXml(xel, "right", controlRight);

            Common.AddXml(xel, "action", ActionListConverter.GetID(action), ActionListConverter.GetID(DefaultToggleButton.Action), references);
            Common.AddXml(xel, "application", application, DefaultToggleButton.Application, references);
            Common.AddXml(xel, "arguments", arguments, DefaultToggleButton.Arguments, references);
            Common.AddXml(xel, "script", ScriptFunctionListConverter.GetID(scriptFunction), ScriptFunctionListConverter.GetID(DefaultToggleButton.ScriptFunction), references);

            Common.AddXml(xel, "textoffsetx", textOffsetX, DefaultToggleButton.TextOffsetX, references);

            Common.AddXml(xel, "hyperlink", HyperlinkListConverter.GetID(hyperlink), HyperlinkListConverter.GetID(DefaultToggleButton.Hyperlink), references);
        }

        /// <summary>
        /// Writes the five subcontrols in a fixed order: the two plain images, the two toggled
        /// images, then the label.
        /// </summary>
        protected override void SubcontrolsToXml(XmlElement xel, bool references)
        {
            Common.AddSubcontrols(xel, references,
                          FocusImage,
                          NoFocusImage,
                          ToggledFocusImage,
                          ToggledNoFocusImage,
                          Label);
        }

        #endregion


        #region Methods

        /// <summary>
        /// Updates this element with the properties of another element of the same type.
        /// </summary>
        public void UpdateFrom(OsdToggleButton other)
        {
            // Copies the base settings, then this class's string and offset fields. The navigation
            // IDs are not copied. Subcontrols are updated through their own UpdateFrom, so this
            // instance keeps the objects it registered in its constructor.
            base.UpdateFrom(other);

            this.action = other.action;
            this.application = other.application;
            this.arguments = other.arguments;
            this.scriptFunction = other.scriptFunction;

            this.textOffsetX = other.textOffsetX;

            this.hyperlink = other.hyperlink;

            focusImage.UpdateFrom(other.focusImage);
            noFocusImage.UpdateFrom(other.noFocusImage);
            toggledFocusImage.UpdateFrom(other.toggledFocusImage);
            toggledNoFocusImage.UpdateFrom(other.toggledNoFocusImage);
            label.UpdateFrom(other.label);
        }

        /// <summary>
        /// Combines the label text with the base class's description field, for example
        /// "ToggleButton: OK {btnOk}".
        /// </summary>
        public override string ToString()
        {
            return "ToggleButton: " + Text + " {" + description + "}";
        }

        #endregion


        #region Private static fields

        /// <summary>
        /// Built with the ordinary constructor, so it holds whatever values a new instance starts
        /// with. Every load and save in this class that uses DefaultToggleButton reads from this
        /// single shared object.
        /// </summary>
        private static OsdToggleButton defaultToggleButton = new OsdToggleButton();

        #endregion
    }
}
