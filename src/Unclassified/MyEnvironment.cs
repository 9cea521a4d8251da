using System;

namespace Unclassified
{
	/// <summary>
	/// Facts about the system the program runs on.
	/// </summary>
	public static class MyEnvironment
	{
		/// <summary>
		/// True on a 64-bit operating system.
		/// </summary>
		public static bool Is64Bit
		{
			get { return Environment.Is64BitOperatingSystem; }
		}
	}
}
