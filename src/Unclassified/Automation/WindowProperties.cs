using System;
using System.Text.RegularExpressions;

namespace Unclassified.Automation
{
	/// <summary>
	/// Search criteria for a top-level window. Null, or zero for the process id, leaves a
	/// criterion out. Handle receives the window that was found.
	/// </summary>
	public class WindowProperties
	{
		public string ClassName { get; set; }

		public Regex ClassNameRegex { get; set; }

		public string Title { get; set; }

		public Regex TitleRegex { get; set; }

		public int ProcessId { get; set; }

		public bool? Visible { get; set; }

		public IntPtr Handle { get; set; }
	}
}
