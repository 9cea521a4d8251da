using System.Collections.Generic;
using System.ComponentModel;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Offers the display names of a list of values as the choice list for a string property.
    /// A value that is not in the list can still be typed in.
    /// </summary>
    public abstract class ValueListTypeConverter : StringConverter
    {
        /// <summary>
        /// Returns the list, from key to display name.
        /// </summary>
        public abstract Dictionary<string, string> GetValues();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new List<string>(GetValues().Values));
        }

        /// <summary>
        /// Turns a stored key into its display name; an unknown value is kept as it is.
        /// </summary>
        public string MatchValue(string value)
        {
            return MatchValue(value, null);
        }

        public string MatchValue(string value, ITypeDescriptorContext context)
        {
            string name;
            if (value != null && GetValues().TryGetValue(value, out name))
                return name;
            return value;
        }
    }
}
