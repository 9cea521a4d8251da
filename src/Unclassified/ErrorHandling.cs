using System;
using System.Windows.Forms;

namespace Unclassified
{
	/// <summary>
	/// Reports exceptions that nothing else has caught.
	/// </summary>
	public static class ErrorHandling
	{
		/// <summary>
		/// Tells the user what happened: where, the exception type, its message and the first
		/// lines of the stack trace, so that the box fits on the screen.
		/// </summary>
		/// <param name="ex">The exception, or null if it is not known.</param>
		/// <param name="context">Where the exception was caught.</param>
		public static void ReportException(Exception ex, string context)
		{
			string text = "Es ist ein unerwarteter Fehler aufgetreten.\n\n" + context + "\n\n";
			if (ex == null)
				text += "Unbekannte Ausnahme.";
			else
			{
				string[] lines = (ex.StackTrace ?? "").Split('\n');
				text += ex.GetType().FullName + ": " + ex.Message + "\n\n" + string.Join("\n", lines, 0, Math.Min(lines.Length, 10));
			}
			MessageBox.Show(text, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
