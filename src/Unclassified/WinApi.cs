using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace Unclassified
{
	/// <summary>
	/// Declarations of the Windows API functions used by this library and its callers.
	/// </summary>
	public static class WinApi
	{
		/// <summary>
		/// Enables or disables redrawing of a window (wParam 1 or 0).
		/// </summary>
		public const uint WM_SETREDRAW = 0x000B;

		/// <summary>
		/// Four ints in this order, laid out sequentially as the native RECT is.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct RECT
		{
			public int Left, Top, Right, Bottom;
		}

		[DllImport("user32.dll")]
		public static extern bool IsWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool IsWindowEnabled(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool IsIconic(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool IsWindowVisible(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "GetWindowRect")]
		private static extern bool GetWindowRectNative(IntPtr hWnd, out RECT rect);

		/// <summary>
		/// Gets the screen bounds of a window as a Rectangle (location and size).
		/// </summary>
		public static bool GetWindowRect(IntPtr hWnd, out Rectangle rect)
		{
			RECT r;
			bool result = GetWindowRectNative(hWnd, out r);
			// The native rectangle holds right and bottom edges, which FromLTRB turns into a size:
			// 10, 20, 110, 70 gives 100 by 50 at 10, 20. The rectangle is filled even when the
			// call fails, so check the result.
			rect = Rectangle.FromLTRB(r.Left, r.Top, r.Right, r.Bottom);
			return result;
		}

		[DllImport("user32.dll", EntryPoint = "GetWindowLong")]
		public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll")]
		public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		public static extern int GetWindowThreadProcessId(IntPtr hWnd, out int processId);

		[DllImport("user32.dll")]
		public static extern bool AttachThreadInput(int idAttach, int idAttachTo, bool fAttach);

		/// <summary>
		/// This is the native thread ID that GetWindowThreadProcessId and AttachThreadInput expect,
		/// not the managed thread ID.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern int GetCurrentThreadId();

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern IntPtr SetFocus(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern IntPtr SetActiveWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// The builder needs a capacity of at least maxCount characters, since the function writes
		/// up to that many, the terminating null included.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int GetClassName(IntPtr hWnd, StringBuilder className, int maxCount);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);
	}
}
