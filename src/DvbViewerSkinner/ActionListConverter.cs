/*
 * Exposes Common.Actions as a value list and maps display values back to keys.
 */
using System.Collections.Generic;

namespace DvbViewerSkinner
{
    public class ActionListConverter : ValueListTypeConverter
    {
        public override Dictionary<string, string> GetValues()
        {
            return Common.Actions;
        }

        /// <summary>
        /// Linear scan returns the first matching key; an unmatched name is returned unchanged.
        /// </summary>
        public static string GetID(string name)
        {
            foreach (KeyValuePair<string, string> kvp in Common.Actions)
            {
                if (kvp.Value == name)
                    return kvp.Key;
            }
            return name;
        }
    }
}
