using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Unclassified.Automation
{
	/// <summary>
	/// Simulates keyboard input to the focused control.
	/// </summary>
	public static class Input
	{
		/// <summary>
		/// Types a text as keystrokes into the focused control.
		/// </summary>
		public static void Type(string text)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				XTest.Type(text);
			}
			else
			{
				// Characters that SendKeys reads as commands are put in braces.
				SendKeys.SendWait(Regex.Replace(text, @"[+^%~(){}\[\]]", "{$0}"));
			}
		}

		/// <summary>
		/// Sends keystrokes through the X server's XTEST extension. A character that the keyboard
		/// map lacks is mapped to a free key code, which keeps it: the receiving program reads the
		/// map only when it handles the event.
		/// </summary>
		private static class XTest
		{
			private const int ShiftKeysym = 0xFFE1;

			[DllImport("libX11.so.6")]
			private static extern IntPtr XOpenDisplay(IntPtr name);

			[DllImport("libX11.so.6")]
			private static extern int XCloseDisplay(IntPtr display);

			[DllImport("libX11.so.6")]
			private static extern int XSync(IntPtr display, bool discard);

			[DllImport("libX11.so.6")]
			private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

			[DllImport("libX11.so.6")]
			private static extern IntPtr XKeycodeToKeysym(IntPtr display, byte keycode, int index);

			[DllImport("libX11.so.6")]
			private static extern int XDisplayKeycodes(IntPtr display, out int minKeycode, out int maxKeycode);

			[DllImport("libX11.so.6")]
			private static extern int XChangeKeyboardMapping(IntPtr display, int firstKeycode, int keysymsPerKeycode, IntPtr[] keysyms, int numCodes);

			[DllImport("libXtst.so.6")]
			private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool isPress, IntPtr delay);

			public static void Type(string text)
			{
				IntPtr display = XOpenDisplay(IntPtr.Zero);
				if (display == IntPtr.Zero)
					return;
				try
				{
					foreach (char c in text)
					{
						// Latin-1 characters have their code as keysym, all others 0x01000000 + code.
						IntPtr keysym = new IntPtr(c < 0x100 ? c : 0x01000000 | c);
						byte keycode = XKeysymToKeycode(display, keysym);
						if (keycode != 0)
						{
							bool shift = XKeycodeToKeysym(display, keycode, 0) != keysym;
							byte shiftKeycode = XKeysymToKeycode(display, new IntPtr(ShiftKeysym));
							if (shift)
								XTestFakeKeyEvent(display, shiftKeycode, true, IntPtr.Zero);
							Stroke(display, keycode);
							if (shift)
								XTestFakeKeyEvent(display, shiftKeycode, false, IntPtr.Zero);
						}
						else
						{
							byte spare = FindSpareKeycode(display);
							if (spare == 0)
								continue;
							XChangeKeyboardMapping(display, spare, 1, new IntPtr[] { keysym }, 1);
							XSync(display, false);
							Stroke(display, spare);
						}
					}
					XSync(display, false);
				}
				finally
				{
					XCloseDisplay(display);
				}
			}

			/// <summary>
			/// Releases the key first: a press of a key that the user still holds down is lost.
			/// </summary>
			private static void Stroke(IntPtr display, byte keycode)
			{
				XTestFakeKeyEvent(display, keycode, false, IntPtr.Zero);
				XTestFakeKeyEvent(display, keycode, true, IntPtr.Zero);
				XTestFakeKeyEvent(display, keycode, false, IntPtr.Zero);
			}

			/// <summary>
			/// Returns the highest key code that has no keysym, or 0 if there is none.
			/// </summary>
			private static byte FindSpareKeycode(IntPtr display)
			{
				int min, max;
				XDisplayKeycodes(display, out min, out max);
				for (int keycode = max; keycode >= min; keycode--)
				{
					if (XKeycodeToKeysym(display, (byte)keycode, 0) == IntPtr.Zero)
						return (byte)keycode;
				}
				return 0;
			}
		}
	}
}
