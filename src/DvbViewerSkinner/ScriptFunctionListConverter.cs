/*
 * Exposes the shared script function table as a value list, and maps a stored function name back
 * to its key, returning the name unchanged when no entry matches.
 */
using System.Collections.Generic;

namespace DvbViewerSkinner
{
    public class ScriptFunctionListConverter : ValueListTypeConverter
    {
        public override Dictionary<string, string> GetValues()
        {
            return Common.ScriptFunctions;
        }

        // Migration:
        public static string GetID(string name)
        {
            foreach (KeyValuePair<string, string> kv in Common.ScriptFunctions)
                if (kv.Value == name)
                    return kv.Key;
            return name;
        }
    }
}
