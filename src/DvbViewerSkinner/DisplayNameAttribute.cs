using System;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Erstellt ein DisplayNameAtrribute-Attribut.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DisplayNameAttribute : Attribute
    {
        /// <summary>
        /// Starts empty, so a property shows an empty name if no other value is set.
        /// </summary>
        private string displayName = "";

        /// <param name="displayName">Der Anzeigename in der Eigenschaftenliste.</param>
        public DisplayNameAttribute(string displayName)
        {
            this.displayName = displayName;
        }

        /// <summary>
        /// Der Anzeigename in der Eigenschaftenliste.
        /// </summary>
        public string Name
        {
            get { return displayName; }
            set { displayName = value;  }
        }
    }
}
