/*
 * Subclass of OsdSubButton that hides Location and Size from the property grid and returns false
 * from all four Serialize overrides for X, Y, width and height. ToString shows the button text
 * followed by its description in braces.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;

namespace DvbViewerSkinner
{
   public class OsdListBoxButton : OsdSubButton
   {
      [Browsable(false)]
      public override Point Location { get { return location; } set { location = value; } }

      [Browsable(false)]
      public override Size Size { get { return size; } set { size = value; } }

      protected override bool SerializeX { get { return false; } }
      protected override bool SerializeY { get { return false; } }
      protected override bool SerializeWidth { get { return false; } }
      protected override bool SerializeHeight { get { return false; } }

      public override string ToString()
      {
         return "ListBoxButton: " + Text + " {" + description + "}";
      }
   }
}
