/*
 * Helpers for reading and writing skin XML files. A file is loaded with element names lowercased,
 * so lookups can use lowercase paths. ControlFromXml and SubcontrolFromXml turn a "type" element
 * into an empty control object. The GetXml* readers pull typed values from child elements or
 * attributes and fall back to a default. When writing, the AddXml overloads skip values equal to
 * their default unless references is true, and AddSubcontrols drops subcontrols that wrote
 * nothing. Fonts are written by name through a shared name registry, and each name handed out is
 * recorded until ResetUsedFontNames clears the record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.IO.Compression;
using System.ComponentModel;
using Microsoft.Win32;
using Unclassified;

namespace DvbViewerSkinner
{
  public static class Common
  {
    /// <summary>
    /// Caches for the three list properties below, filled on first access. Once filled they are
    /// never reloaded, so if no list file exists they stay empty for the rest of the run.
    /// </summary>
    private static Dictionary<string, string> actions;
    private static Dictionary<string, string> hyperlinks;
    private static Dictionary<string, string> scriptFunctions;

    public static Dictionary<string, string> Actions
    {
      get
      {
        if (actions == null)
        {
          actions = new Dictionary<string, string>();
          // The file next to the program wins over the one in the DVBViewer folder.
          // Path.GetDirectoryName strips the executable name from the path that GetDvbViewerPath
          // returns, leaving its folder.
          ReadListFiles(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Actions.ini"),
            Path.Combine(Path.GetDirectoryName(GetDvbViewerPath()), "actions.ini"), actions, true);
        }
        return actions;
      }
    }

    public static Dictionary<string, string> Hyperlinks
    {
      get
      {
        if (hyperlinks == null)
        {
          hyperlinks = new Dictionary<string, string>();
          // Hyperlinks have no second location to fall back to, so a missing file gives an empty
          // dictionary.
          ReadListFiles(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Hyperlinks.ini"),
            null, hyperlinks, true);
        }
        return hyperlinks;
      }
    }

    public static Dictionary<string, string> ScriptFunctions
    {
      get
      {
        if (scriptFunctions == null)
        {
          scriptFunctions = new Dictionary<string, string>();
          // keyValueMode false makes each trimmed line both key and value.
          ReadListFiles(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ScriptFunctions.ini"),
            null, scriptFunctions, false);
        }
        return scriptFunctions;
      }
    }

    /// <summary>
    /// Reads only the first of the two files that exists; file2 may be null or empty. In key/value
    /// mode each line "Text=Id" stores Id as the key and Text as the value. Repeated texts are made
    /// unique by appending the key. For example, "Play=1" then "Play=2" gives 1 → "Play (1)" and 2
    /// → "Play (2)"; a later "Play=3" gives "Play (3)". When a key is repeated, only its first line
    /// is kept.
    /// </summary>
    private static void ReadListFiles(string file1, string file2, Dictionary<string, string> dict, bool keyValueMode)
    {
      string file;
      if (File.Exists(file1))
        file = file1;
      else if (!string.IsNullOrEmpty(file2) && File.Exists(file2))
        file = file2;
      else
        return;

      // Texts already found to be duplicated. The first entry with such a text has been renamed,
      // so ContainsValue no longer finds it, and this list lets later repeats still receive the
      // suffix.
      List<string> names = new List<string>();
      // Encoding.Default is the system's ANSI code page, so the list files are read as non-Unicode
      // text.
      foreach (string line in File.ReadAllLines(file, Encoding.Default))
      {
        if (keyValueMode)
        {
          // The line needs at least one character before its first '='. Lines without '=', or
          // starting with it, are skipped, and any further '=' characters stay in the key.
          Match match = Regex.Match(line, @"^([^=]+)=(.*)$");
          if (match.Success)
          {
            // The part before the '=' becomes the displayed value and the part after it becomes
            // the dictionary key, the reverse of how the line reads.
            string val = match.Groups[1].Value.Trim();
            string key = match.Groups[2].Value.Trim();
            if (!dict.ContainsKey(key))
            {
              // The same text seen for the first time as a duplicate: the existing entry is
              // renamed with its own key in parentheses and the text is remembered in names.
              if (dict.ContainsValue(val))
              {
                foreach (KeyValuePair<string, string> kv in dict)
                {
                  if (kv.Value == val)
                  {
                    dict[kv.Key] = val + " (" + kv.Key + ")";
                    names.Add(val);
                    break;
                  }
                }
                val += " (" + key + ")";
              }
              else if (names.Contains(val))
                val += " (" + key + ")";
              dict.Add(key, val);
            }
          }
        }
        else
        {
          // Blank lines turn into a single empty-string key, because later duplicates are ignored.
          string val = line.Trim();
          if (!dict.ContainsKey(val))
            dict.Add(val, val);
        }
      }
    }

    /// <summary>
    /// Returns the executable path stored as the default value of a LocalServer32 registry key
    /// under HKEY_CLASSES_ROOT. The Wow6432Node branch is read when MyEnvironment.Is64Bit is true.
    /// The registry string is returned unchanged. If the key or a string value is missing, the
    /// result is dvbviewer.exe under Program Files.
    /// </summary>
    public static string GetDvbViewerPath()
    {
      // first try registry
      if (MyEnvironment.Is64Bit)
      {
        // check 64bit
        using (RegistryKey reg = Registry.ClassesRoot.OpenSubKey("Wow6432Node\\CLSID\\{D0B1ACAD-1190-4E6D-BD60-41DFA6A28E30}\\LocalServer32"))
          if (reg != null)
          {
            // GetValue(null) reads the key's unnamed default value. A non-string value becomes
            // null through "as" and falls through to the default path.
            string loc = reg.GetValue(null) as string;
            if (loc != null)
              return loc;
          }
      }
      else
      {
        // check 32bit
        using (RegistryKey reg = Registry.ClassesRoot.OpenSubKey("CLSID\\{D0B1ACAD-1190-4E6D-BD60-41DFA6A28E30}\\LocalServer32"))
          if (reg != null)
          {
            string loc = reg.GetValue(null) as string;
            if (loc != null)
              return loc;
          }
      }
      // if not found assume default installation path
      return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "DVBViewer\\dvbviewer.exe");
    }

    /// <summary>
    /// These six tests check whether an alignment lies in one row or one column of the 3×3
    /// ContentAlignment grid by comparing it against that row's or column's three members.
    /// </summary>
    public static bool IsTop(ContentAlignment ca)
    {
      return ca == ContentAlignment.TopLeft || ca == ContentAlignment.TopCenter || ca == ContentAlignment.TopRight;
    }

    public static bool IsMiddle(ContentAlignment ca)
    {
      return ca == ContentAlignment.MiddleLeft || ca == ContentAlignment.MiddleCenter || ca == ContentAlignment.MiddleRight;
    }

    public static bool IsBottom(ContentAlignment ca)
    {
      return ca == ContentAlignment.BottomLeft || ca == ContentAlignment.BottomCenter || ca == ContentAlignment.BottomRight;
    }

    public static bool IsLeft(ContentAlignment ca)
    {
      return ca == ContentAlignment.TopLeft || ca == ContentAlignment.MiddleLeft || ca == ContentAlignment.BottomLeft;
    }

    public static bool IsCenter(ContentAlignment ca)
    {
      return ca == ContentAlignment.TopCenter || ca == ContentAlignment.MiddleCenter || ca == ContentAlignment.BottomCenter;
    }

    public static bool IsRight(ContentAlignment ca)
    {
      return ca == ContentAlignment.TopRight || ca == ContentAlignment.MiddleRight || ca == ContentAlignment.BottomRight;
    }

    /// <summary>
    /// Only creates the object and sets BasePath; it does not fill in properties from xel. The type
    /// text is matched without regard to case, so "Button" and "button" both give OsdButton, and
    /// "button3part" gives OsdIconButton. An unknown type returns null.
    /// </summary>
    public static OsdControl ControlFromXml(XmlElement xel, string basePath)
    {
      OsdControl control = null;
      string typ = xel.SelectSingleNode("type").InnerText;
      switch (typ.ToLower())
      {
        case "button":
          control = new OsdButton();
          break;
        case "button3part":
          control = new OsdIconButton();
          break;
        case "checkmark":
          control = new OsdCheckMark();
          break;
        case "image":
          control = new OsdImage();
          break;
        case "label":
          control = new OsdLabel();
          break;
        case "listcontrol":
          control = new OsdListBox();
          break;
        case "menu":
          control = new OsdMenu();
          break;
        case "numinput":
          control = new OsdNumInput();
          break;
        case "progress":
          control = new OsdProgress();
          break;
        case "selectbutton":
          control = new OsdSelectButton();
          break;
        case "slider":
          control = new OsdSlider();
          break;
        case "spincontrol":
          control = new OsdSpinControl();
          break;
        case "textbox":
          control = new OsdTextBox();
          break;
        case "thumbnailpanel":
          control = new OsdThumbnailPanel();
          break;
        case "tickprogress":
          control = new OsdTickProgress();
          break;
        case "togglebutton":
          control = new OsdToggleButton();
          break;
      }
      if (control != null)
        control.BasePath = basePath;
      return control;
    }

    /// <summary>
    /// Like ControlFromXml but for the four subcontrol kinds. A missing "type" element or an
    /// unknown type returns null.
    /// </summary>
    public static OsdSubcontrol SubcontrolFromXml(XmlElement xel, string basePath)
    {
      OsdSubcontrol subcontrol = null;
      XmlNode typNode = xel.SelectSingleNode("type");
      if (typNode == null)
        return null;
      string typ = typNode.InnerText;
      switch (typ.ToLower())
      {
        case "button":
          subcontrol = new OsdSubButton();
          break;
        case "image":
          subcontrol = new OsdSubImage();
          break;
        case "label":
          subcontrol = new OsdSubLabel();
          break;
        case "spincontrol":
          subcontrol = new OsdSubSpinControl();
          break;
      }
      if (subcontrol != null)
        subcontrol.BasePath = basePath;
      return subcontrol;
    }

    /// <summary>
    /// Returns the type name written to XML, the reverse of ControlFromXml. The capitalisation
    /// varies, which is harmless because reading lowercases the text. The checks run in order and
    /// the first "is" that matches wins. An unmapped type returns null.
    /// </summary>
    public static string GetControlType(OsdControl control)
    {
      if (control is OsdButton)
        return "Button";
      else if (control is OsdIconButton)
        return "button3part";
      else if (control is OsdCheckMark)
        return "Checkmark";
      else if (control is OsdImage)
        return "Image";
      else if (control is OsdLabel)
        return "Label";
      else if (control is OsdListBox)
        return "Listcontrol";
      else if (control is OsdMenu)
        return "Menu";
      else if (control is OsdNumInput)
        return "NumInput";
      else if (control is OsdProgress)
        return "Progress";
      else if (control is OsdSelectButton)
        return "Selectbutton";
      else if (control is OsdSlider)
        return "Slider";
      else if (control is OsdSpinControl)
        return "Spincontrol";
      else if (control is OsdTextBox)
        return "textbox";
      else if (control is OsdThumbnailPanel)
        return "Thumbnailpanel";
      else if (control is OsdTickProgress)
        return "tickprogress";
      else if (control is OsdToggleButton)
        return "Togglebutton";
      else
        return null;
    }

    /// <summary>
    /// Reverse of SubcontrolFromXml; an unmapped subcontrol returns null.
    /// </summary>
    public static string GetSubcontrolType(OsdSubcontrol subcontrol)
    {
      if (subcontrol is OsdSubButton)
        return "Button";
      else if (subcontrol is OsdSubImage)
        return "Image";
      else if (subcontrol is OsdSubLabel)
        return "Label";
      else if (subcontrol is OsdSubSpinControl)
        return "Spincontrol";
      else
        return null;
    }

    /// <summary>
    /// path is an XPath relative to xel. The default is returned when the node is missing or its
    /// text does not parse, for example "12px".
    /// </summary>
    public static int GetXmlInt(XmlElement xel, string path, int defaultValue)
    {
      XmlNode n = xel.SelectSingleNode(path);
      int v;
      if (n != null && n.InnerText != null && int.TryParse(n.InnerText, out v))
        return v;
      else
        return defaultValue;
    }

    public static string GetXmlString(XmlElement xel, string path, string defaultValue)
    {
      XmlNode n = xel.SelectSingleNode(path);
      if (n != null && n.InnerText != null)
        return n.InnerText;
      else
        return defaultValue;
    }

    /// <summary>
    /// Only a missing node gives the default. Any present text other than "true" (in any case),
    /// such as "yes" or "", gives false.
    /// </summary>
    public static bool GetXmlBool(XmlElement xel, string path, bool defaultValue)
    {
      XmlNode n = xel.SelectSingleNode(path);
      if (n != null && n.InnerText != null)
        return n.InnerText.ToLower() == "true";
      else
        return defaultValue;
    }

    /// <summary>
    /// Parses the text with the TypeConverter registered for OsdColor. Any exception during
    /// conversion, and a missing node, both give a new OsdColor built from defaultColor.
    /// </summary>
    public static OsdColor GetXmlColor(XmlElement xel, string path, OsdColor defaultColor)
    {
      XmlNode n = xel.SelectSingleNode(path);
      OsdColor col;
      if (n != null && n.InnerText != null)
      {
        try
        {
          col = (OsdColor)TypeDescriptor.GetConverter(typeof(OsdColor)).ConvertFromString(n.InnerText);
        }
        catch
        {
          col = new OsdColor(defaultColor);
        }
      }
      else
        return new OsdColor(defaultColor);
      return col;
    }

    public static HorizontalAlignment GetXmlHAlign(XmlElement xel, string path, HorizontalAlignment defaultAlign)
    {
      XmlNode n = xel.SelectSingleNode(path);
      if (n != null && n.InnerText != null)
      {
        switch (n.InnerText.ToLower())
        {
          case "left":
            return HorizontalAlignment.Left;
          case "center":
            return HorizontalAlignment.Center;
          case "right":
            return HorizontalAlignment.Right;
        }
      }
      return defaultAlign;
    }

    /// <summary>
    /// Vertical alignment is stored with the same words as horizontal alignment: left means Top,
    /// center means Middle, right means Bottom. AddXml for VerticalAlignment writes the same words.
    /// </summary>
    public static VerticalAlignment GetXmlVAlign(XmlElement xel, string path, VerticalAlignment defaultAlign)
    {
      XmlNode n = xel.SelectSingleNode(path);
      if (n != null && n.InnerText != null)
      {
        switch (n.InnerText.ToLower())
        {
          case "left":
            return VerticalAlignment.Top;
          case "center":
            return VerticalAlignment.Middle;
          case "right":
            return VerticalAlignment.Bottom;
        }
      }
      return defaultAlign;
    }

    /// <summary>
    /// Each axis starts from defaultAlign's row and column and is replaced only by an element that
    /// is present. For example, with default BottomRight and only hPath = "Left", the result is
    /// BottomLeft. A present but unrecognised or empty value for either axis matches no pair, so
    /// the whole defaultAlign is returned.
    /// </summary>
    public static ContentAlignment GetXmlAlign(XmlElement xel, string hPath, string vPath, ContentAlignment defaultAlign)
    {
      XmlNode hn = xel.SelectSingleNode(hPath);
      XmlNode vn = xel.SelectSingleNode(vPath);
      // These starting values only last if defaultAlign is none of the nine named positions.
      string halign = "left", valign = "left";
      if (defaultAlign == ContentAlignment.TopLeft || defaultAlign == ContentAlignment.MiddleLeft || defaultAlign == ContentAlignment.BottomLeft)
        halign = "left";
      if (defaultAlign == ContentAlignment.TopCenter || defaultAlign == ContentAlignment.MiddleCenter || defaultAlign == ContentAlignment.BottomCenter)
        halign = "center";
      if (defaultAlign == ContentAlignment.TopRight || defaultAlign == ContentAlignment.MiddleRight || defaultAlign == ContentAlignment.BottomRight)
        halign = "right";
      if (defaultAlign == ContentAlignment.TopLeft || defaultAlign == ContentAlignment.TopCenter || defaultAlign == ContentAlignment.TopRight)
        valign = "left";
      if (defaultAlign == ContentAlignment.MiddleLeft || defaultAlign == ContentAlignment.MiddleCenter || defaultAlign == ContentAlignment.MiddleRight)
        valign = "center";
      if (defaultAlign == ContentAlignment.BottomLeft || defaultAlign == ContentAlignment.BottomCenter || defaultAlign == ContentAlignment.BottomRight)
        valign = "right";
      // InnerText is lowercased here so that mixed-case text in the file still matches.
      if (hn != null) halign = hn.InnerText.ToLower();
      if (vn != null) valign = vn.InnerText.ToLower();
      if (valign == "left" && halign == "left")
        return ContentAlignment.TopLeft;
      if (valign == "left" && halign == "center")
        return ContentAlignment.TopCenter;
      if (valign == "left" && halign == "right")
        return ContentAlignment.TopRight;
      if (valign == "center" && halign == "left")
        return ContentAlignment.MiddleLeft;
      if (valign == "center" && halign == "center")
        return ContentAlignment.MiddleCenter;
      if (valign == "center" && halign == "right")
        return ContentAlignment.MiddleRight;
      if (valign == "right" && halign == "left")
        return ContentAlignment.BottomLeft;
      if (valign == "right" && halign == "center")
        return ContentAlignment.BottomCenter;
      if (valign == "right" && halign == "right")
        return ContentAlignment.BottomRight;
      return defaultAlign;
    }

    /// <summary>
    /// Attribute names are matched case-insensitively because ReadXmlFile lowercases only element
    /// names. Returns null when the attribute is absent.
    /// </summary>
    public static string GetXmlAttrString(XmlElement xel, string attrName)
    {
      foreach (XmlAttribute at in xel.Attributes)
      {
        if (at.LocalName.ToLowerInvariant() == attrName.ToLowerInvariant())
          return at.Value;
      }
      return null;
    }

    /// <summary>
    /// Returns 0 when the attribute is absent, empty or not an integer. Only the first attribute
    /// whose name matches is examined.
    /// </summary>
    public static int GetXmlAttrInt(XmlElement xel, string attrName)
    {
      foreach (XmlAttribute at in xel.Attributes)
      {
        if (at.LocalName.ToLowerInvariant() == attrName.ToLowerInvariant())
        {
          int v;
          if (!string.IsNullOrEmpty(at.Value) && int.TryParse(at.Value, out v))
            return v;
          break;
        }
      }
      return 0;
    }

    /// <summary>
    /// False when the attribute is absent or empty. Otherwise true only for "true" after trimming,
    /// in any case.
    /// </summary>
    public static bool GetXmlAttrBool(XmlElement xel, string attrName)
    {
      foreach (XmlAttribute at in xel.Attributes)
      {
        if (at.LocalName.ToLowerInvariant() == attrName.ToLowerInvariant())
        {
          if (at != null && !string.IsNullOrEmpty(at.Value))
            return at.Value.Trim().ToLower() == "true";
          break;
        }
      }
      return false;
    }

    /// <summary>
    /// The basic overloads always append a new child element, even if one with the same name
    /// already exists. The element is created through OwnerDocument so that it belongs to xel's
    /// document.
    /// </summary>
    public static void AddXml(XmlElement xel, string name, string value)
    {
      XmlElement nxel = xel.OwnerDocument.CreateElement(name);
      nxel.InnerText = value;
      xel.AppendChild(nxel);
    }

    public static void AddXml(XmlElement xel, string name, int value)
    {
      XmlElement nxel = xel.OwnerDocument.CreateElement(name);
      nxel.InnerText = value.ToString();
      xel.AppendChild(nxel);
    }

    public static void AddXml(XmlElement xel, string name, bool value)
    {
      XmlElement nxel = xel.OwnerDocument.CreateElement(name);
      nxel.InnerText = value ? "true" : "false";
      xel.AppendChild(nxel);
    }

    public static void AddXml(XmlElement xel, string name, OsdColor value)
    {
      XmlElement nxel = xel.OwnerDocument.CreateElement(name);
      // An empty color is written as "00000000". Any other color is written as its ToString text
      // in upper case.
      nxel.InnerText = value.IsEmpty ? "00000000" : value.ToString().ToUpperInvariant();
      xel.AppendChild(nxel);
    }

    /// <summary>
    /// A value outside the three cases still appends the element, with no text.
    /// </summary>
    public static void AddXml(XmlElement xel, string name, HorizontalAlignment value)
    {
      XmlElement nxel = xel.OwnerDocument.CreateElement(name);
      switch (value)
      {
        case HorizontalAlignment.Left:
          nxel.InnerText = "left";
          break;
        case HorizontalAlignment.Center:
          nxel.InnerText = "center";
          break;
        case HorizontalAlignment.Right:
          nxel.InnerText = "right";
          break;
      }
      xel.AppendChild(nxel);
    }

    /// <summary>
    /// Writes the left/center/right words that GetXmlVAlign reads back.
    /// </summary>
    public static void AddXml(XmlElement xel, string name, VerticalAlignment value)
    {
      XmlElement nxel = xel.OwnerDocument.CreateElement(name);
      switch (value)
      {
        case VerticalAlignment.Top:
          nxel.InnerText = "left";
          break;
        case VerticalAlignment.Middle:
          nxel.InnerText = "center";
          break;
        case VerticalAlignment.Bottom:
          nxel.InnerText = "right";
          break;
      }
      xel.AppendChild(nxel);
    }

    /// <summary>
    /// The default-aware overloads omit the element when the value equals its default, so reading
    /// falls back to the same default. With references true the element is always written. Null and
    /// empty strings count as equal here, so null against a default of "" writes nothing.
    /// </summary>
    public static void AddXml(XmlElement xel, string name, string value, string defaultValue, bool references)
    {
      if (value == null) value = string.Empty;
      if (defaultValue == null) defaultValue = string.Empty;
      if (value != defaultValue || references)
        AddXml(xel, name, value);
    }

    public static void AddXml(XmlElement xel, string name, int value, int defaultValue, bool references)
    {
      if (value != defaultValue || references)
        AddXml(xel, name, value);
    }

    public static void AddXml(XmlElement xel, string name, bool value, bool defaultValue, bool references)
    {
      if (value != defaultValue || references)
        AddXml(xel, name, value);
    }

    public static void AddXml(XmlElement xel, string name, OsdColor value, OsdColor defaultValue, bool references)
    {
      if (value != defaultValue || references)
        AddXml(xel, name, value);
    }

    public static void AddXml(XmlElement xel, string name, HorizontalAlignment value, HorizontalAlignment defaultValue, bool references)
    {
      if (value != defaultValue || references)
        AddXml(xel, name, value);
    }

    public static void AddXml(XmlElement xel, string name, VerticalAlignment value, VerticalAlignment defaultValue, bool references)
    {
      if (value != defaultValue || references)
        AddXml(xel, name, value);
    }

    /// <summary>
    /// The two axes are compared with their defaults separately. For example, value TopRight with
    /// default TopLeft and references false writes only hname = "right", because both share the
    /// "left" vertical word.
    /// </summary>
    public static void AddXml(XmlElement xel, string hname, string vname, ContentAlignment value, ContentAlignment defaultValue, bool references)
    {
      string halign = "left", valign = "left";
      if (value == ContentAlignment.TopLeft || value == ContentAlignment.MiddleLeft || value == ContentAlignment.BottomLeft)
        halign = "left";
      if (value == ContentAlignment.TopCenter || value == ContentAlignment.MiddleCenter || value == ContentAlignment.BottomCenter)
        halign = "center";
      if (value == ContentAlignment.TopRight || value == ContentAlignment.MiddleRight || value == ContentAlignment.BottomRight)
        halign = "right";
      if (value == ContentAlignment.TopLeft || value == ContentAlignment.TopCenter || value == ContentAlignment.TopRight)
        valign = "left";
      if (value == ContentAlignment.MiddleLeft || value == ContentAlignment.MiddleCenter || value == ContentAlignment.MiddleRight)
        valign = "center";
      if (value == ContentAlignment.BottomLeft || value == ContentAlignment.BottomCenter || value == ContentAlignment.BottomRight)
        valign = "right";
      string defHalign = "left", defValign = "left";
      if (defaultValue == ContentAlignment.TopLeft || defaultValue == ContentAlignment.MiddleLeft || defaultValue == ContentAlignment.BottomLeft)
        defHalign = "left";
      if (defaultValue == ContentAlignment.TopCenter || defaultValue == ContentAlignment.MiddleCenter || defaultValue == ContentAlignment.BottomCenter)
        defHalign = "center";
      if (defaultValue == ContentAlignment.TopRight || defaultValue == ContentAlignment.MiddleRight || defaultValue == ContentAlignment.BottomRight)
        defHalign = "right";
      if (defaultValue == ContentAlignment.TopLeft || defaultValue == ContentAlignment.TopCenter || defaultValue == ContentAlignment.TopRight)
        defValign = "left";
      if (defaultValue == ContentAlignment.MiddleLeft || defaultValue == ContentAlignment.MiddleCenter || defaultValue == ContentAlignment.MiddleRight)
        defValign = "center";
      if (defaultValue == ContentAlignment.BottomLeft || defaultValue == ContentAlignment.BottomCenter || defaultValue == ContentAlignment.BottomRight)
        defValign = "right";
      if (halign != defHalign || references)
        AddXml(xel, hname, halign);
      if (valign != defValign || references)
        AddXml(xel, vname, valign);
    }

    /// <summary>
    /// Writes the font's name rather than its details. autoAdd is true, so an unregistered font
    /// gets a generated name and that name is recorded as used. An empty font is written as empty
    /// text.
    /// </summary>
    public static void AddXml(XmlElement xel, string name, OsdFont value, OsdFont defaultValue, bool references)
    {
      if (value != defaultValue || references)
      {
        string fontName = GetNameForFont(value, true);
        AddXml(xel, name, fontName);
      }
    }

    public static void AddXmlAttr(XmlElement xel, string name, string value)
    {
      XmlAttribute at = xel.OwnerDocument.CreateAttribute(name);
      at.Value = value;
      xel.Attributes.Append(at);
    }

    public static void AddXmlAttr(XmlElement xel, string name, int value)
    {
      XmlAttribute at = xel.OwnerDocument.CreateAttribute(name);
      at.Value = value.ToString();
      xel.Attributes.Append(at);
    }

    public static void AddXmlAttr(XmlElement xel, string name, bool value)
    {
      XmlAttribute at = xel.OwnerDocument.CreateAttribute(name);
      at.Value = value ? "true" : "false";
      xel.Attributes.Append(at);
    }

    /// <summary>
    /// The "subcontrols" element is appended even when there are no subcontrols. Each "control" is
    /// attached before ToXml runs, so its ParentNode is set for the removal below. A control whose
    /// ToXml wrote no element other than "type" and "description" is removed, which happens when
    /// every value equals its default and references is false.
    /// </summary>
    public static void AddSubcontrols(XmlElement controlNode, bool references, params OsdSubcontrol[] subcontrols)
    {
      XmlElement scsnode = controlNode.OwnerDocument.CreateElement("subcontrols");
      controlNode.AppendChild(scsnode);
      foreach (OsdSubcontrol sc in subcontrols)
      {
        XmlElement screl = scsnode.OwnerDocument.CreateElement("control");
        scsnode.AppendChild(screl);
        sc.ToXml(screl, references);
        bool hasValue = false;
        foreach (XmlNode n in screl.ChildNodes)
        {
          if (n is XmlElement && n.LocalName != "type" && n.LocalName != "description")
          {
            hasValue = true;
            break;
          }
        }
        if (!hasValue)
          screl.ParentNode.RemoveChild(screl);
      }
    }

    /// <summary>
    /// Code page 28591 is ISO-8859-1, in which every byte maps to one character, so any byte
    /// sequence reads without a decoding error. Because LoadXml parses a string, an encoding named
    /// in the file's XML declaration has no effect on how the bytes were read.
    /// </summary>
    public static void ReadXmlFile(XmlDocument xdoc, string fileName)
    {
      Encoding win1252 = Encoding.GetEncoding(28591);
      string xml = File.ReadAllText(fileName, win1252);
      // Element names in start and end tags are lowercased, whether whitespace, "/" or ">" follows
      // them, so all XPath lookups in this class can use lowercase names whatever case the skin
      // file uses. Attribute names and text are left as they are.
      xml = Regex.Replace(xml, "</?[A-Za-z0-9_-]+[\\s/>]", m => m.Groups[0].Value.ToLowerInvariant());
      // A null XmlResolver stops LoadXml from fetching external DTDs or entities.
      xdoc.XmlResolver = null;
      xdoc.LoadXml(xml);
    }

    /// <summary>
    /// Writes with the same single-byte encoding used for reading, indented by two spaces, with an
    /// XML declaration.
    /// </summary>
    public static void SaveXmlFile(XmlDocument xdoc, string fileName)
    {
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Encoding = Encoding.GetEncoding(28591);
      settings.Indent = true;
      settings.IndentChars = "  ";
      settings.OmitXmlDeclaration = false;
      XmlWriter xw = XmlWriter.Create(fileName, settings);
      xdoc.Save(xw);
      xw.Close();
    }

    public static Image LoadImage(string fileName)
    {
      // GDI+ needs the stream for the image's whole lifetime, so the file is read into a memory
      // stream that stays with the image; the file itself is not kept open.
      return Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName)));
    }

    #region Font Names
    /// <summary>Dictionary of one or more names for each font.</summary>
    private static Dictionary<string, OsdFont> fontNames = new Dictionary<string, OsdFont>();

    /// <summary>Adds the specified font with the specified unique name.</summary>
    public static void AddFont(string name, OsdFont font)
    {
      // Dictionary.Add throws ArgumentException when the name is already registered; names are
      // compared case-sensitively.
      fontNames.Add(name, font);
    }

    /// <summary>Clears all font names.</summary>
    public static void ClearFonts()
    {
      // Only registrations are cleared; usedFontNames keeps its entries until ResetUsedFontNames
      // is called.
      fontNames.Clear();
    }

    /// <summary>Returns the font registered with the specified name. Returns OsdFont.Empty when there is no font for the specified name.</summary>
    public static OsdFont GetFontForName(string name)
    {
      // A null name returns OsdFont.Empty here instead of reaching TryGetValue, which would throw
      // on a null key.
      if (name == null)
        return OsdFont.Empty;
      OsdFont font;
      if (fontNames.TryGetValue(name, out font))
        return font;
      return OsdFont.Empty;
    }

    /// <summary>Returns the first name of the specified font, or null if there is no name available for the specified font.</summary>
    public static string GetNameForFont(OsdFont font)
    {
      return GetNameForFont(font, false);
    }

    /// <summary>Returns the first name of the specified font, or null if there is no name available for the specified font and autoAdd is false. When autoAdd is true a name for the font will be auto-generated.</summary>
    public static string GetNameForFont(OsdFont font, bool autoAdd)
    {
      // An empty font returns "" rather than null, and is neither looked up nor recorded as used.
      if (font.IsEmpty)
        return "";
      // The font is searched by Equals across all registered names. A name that matches is
      // recorded once in usedFontNames.
      foreach (KeyValuePair<string, OsdFont> kv in fontNames)
      {
        if (kv.Value.Equals(font))
        {
          if (!usedFontNames.Contains(kv.Key))
            usedFontNames.Add(kv.Key);
          return kv.Key;
        }
      }
      if (autoAdd)
      {
        // Builds a name from the family's letters, the size and the style flags. For example,
        // family "Arial Black", size 12, bold gives "arialblack12b"; if that is taken,
        // "arialblack12b_1", then "_2" and so on. Digits and non-Latin letters are removed, and
        // "font" is used when nothing remains.
        string n = Regex.Replace(font.FamilyName.ToLower(), @"[^a-z]", "");
        if (n == "")
          n = "font";
        n += font.Size;
        if (font.Bold) n += "b";
        if (font.Italic) n += "i";
        if (font.Underline) n += "u";
        string fn = n;
        int i = 0;
        while (fontNames.ContainsKey(n))
        {
          i++;
          n = fn + "_" + i;
        }
        // The generated name is registered and marked used, so a later call for an equal font
        // finds it in the search above.
        fontNames.Add(n, font);
        usedFontNames.Add(n);
        return n;
      }
      return null;
    }
    #endregion

    #region Used Font Names
    /// <summary>List of font names that have been used to refer to fonts.</summary>
    private static List<string> usedFontNames = new List<string>();

    /// <summary>Resets the list of font names that have been used.</summary>
    public static void ResetUsedFontNames()
    {
      // Starts a fresh record of referenced names while keeping the registered fonts, so a later
      // GetUsedFontNames lists only names handed out since this call.
      usedFontNames.Clear();
    }

    /// <summary>Gets the list of font names that have been used.</summary>
    public static string[] GetUsedFontNames()
    {
      // Sorts the stored list in place with the default string comparer and returns a separate
      // array copy.
      usedFontNames.Sort();
      return usedFontNames.ToArray();
    }
    #endregion
  }
}
