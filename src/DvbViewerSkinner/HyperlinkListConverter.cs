using System.Collections.Generic;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Offers the entries of Common.Hyperlinks as the choice list for a property.
    /// </summary>
    public class HyperlinkListConverter : ValueListTypeConverter
    {
        public override Dictionary<string, string> GetValues()
        {
            return Common.Hyperlinks;
        }

        /// <summary>
        /// Reverse lookup from display name to key; an unknown name is returned unchanged.
        /// </summary>
        public static string GetID(string name)
        {
            foreach (KeyValuePair<string, string> kvp in Common.Hyperlinks)
            {
                if (kvp.Value == name)
                    return kvp.Key;
            }
            return name;
        }
    }
}
