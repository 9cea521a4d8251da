using System.Drawing.Design;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Eine sich drehende Kontrolle, deren Inhalt über eine Liste mit festen Werten ausgewählt wird.
	/// </summary>
	public class OsdListBoxSpinControl : OsdSubSpinControl
	{
		#region Methoden

		/// <summary>
		/// Gibt diese Element als Text zurück.
		/// </summary>
		/// <returns>Die Zeichenkette, die diese Element beschreibt.</returns>
		public override string ToString()
		{
			// Only ToString is overridden here. Its text combines the type name with the
			// description from the base class.
			return "ListBoxSpinControl {" + this.description + "}";
		}

		#endregion
	}
}
