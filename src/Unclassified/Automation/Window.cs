/*
 * Wraps a window handle and finds top-level windows through EnumWindows by matching a
 * WindowProperties filter. For a single search, the constructor stores the filter and Find runs
 * the instance callback, which stops at the first match and records it on the filter object; if
 * nothing is recorded, WindowNotFoundException is thrown. FindAll shares state with its static
 * callback through two static fields, which it must set before it enumerates. TryFind and
 * WaitToAppear build on the throwing constructor. The query properties read live window state on
 * every access.
 */
namespace Unclassified.Automation
{
   public class Window
   {
      /// <summary>
      /// Collects every matching handle during FindAll, which replaces it with a new list at the
      /// start of each call.
      /// </summary>
      private static System.Collections.Generic.List<System.IntPtr> foundHandles;
      private WindowProperties searchProperties;
      /// <summary>
      /// Filter read by the static callback, which has no instance to reach; FindAll assigns it
      /// before enumerating.
      /// </summary>
      private static WindowProperties staticSearchProperties;
      [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "EnumWindows")]
      private static extern int EnumWindows(Window.EnumWindowsDelegate cb, int lparam);
      /// <summary>
      /// EnumWindows calls this for each window; returning false stops the enumeration and true
      /// continues it.
      /// </summary>
      private delegate bool EnumWindowsDelegate(System.IntPtr handle, int lParam);
      [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetWindowThreadProcessId")]
      private static extern int GetWindowThreadProcessId(System.IntPtr hWnd, out int processId);
      /// <summary>
      /// A window built by a search holds a nonzero handle, because Find throws when the handle
      /// stays zero.
      /// </summary>
      private System.IntPtr handle = System.IntPtr.Zero;

      /// <summary>
      /// A null className or title leaves that criterion unchecked, since the callback skips null
      /// filters.
      /// </summary>
      public Window(string className, string title)
      {
         this.searchProperties = new WindowProperties();
         this.searchProperties.ClassName = className;
         this.searchProperties.Title = title;
         this.Find();
      }

      /// <summary>
      /// Wraps the handle without checking it; Exists tells whether it still refers to a window.
      /// </summary>
      public Window(System.IntPtr hWnd)
      {
         this.handle = hWnd;
      }

      public Window(WindowProperties properties)
      {
         this.searchProperties = properties;
         this.Find();
      }

      /// <summary>
      /// Returns an empty array, not an exception, when nothing matches; each element is built
      /// through the handle constructor, so no second search runs.
      /// </summary>
      public static Window[] FindAll(WindowProperties properties)
      {
         Window.foundHandles = new System.Collections.Generic.List<System.IntPtr>();

         Window.staticSearchProperties = properties;
         Window.EnumWindows(EnumWindowsProcedure_Multiple, 0);

         Window[] windows = new Window[Window.foundHandles.Count];
         for (int i = 0; i < Window.foundHandles.Count; i++)
         {
            windows[i] = new Window(Window.foundHandles[i]);
         }

         return windows;
      }

      public System.IntPtr Handle { get { return this.handle; } }

      public bool Exists { get { return WinApi.IsWindow(this.handle); } }
      public bool Enabled { get { return WinApi.IsWindowEnabled(this.handle); } }

      public bool Minimized { get { return WinApi.IsIconic(this.handle); } }

      /// <summary>
      /// Read anew on each access, so it follows the window's current title.
      /// </summary>
      public string Title { get { return Window.GetTitle(this.handle); } }

      public string ClassName { get { return Window.GetClassName(this.handle); } }

      public int ProcessId
      {
         get
         {
            int pid;
            Window.GetWindowThreadProcessId(this.handle, out pid);
            return pid;
         }
      }

      /// <summary>
      /// Compares with the predefined system class names; each of these checks fetches the class
      /// name again.
      /// </summary>
      public bool IsMenuWindow { get { return this.ClassName == "#32768"; } }

      public bool IsDesktopWindow { get { return this.ClassName == "#32769"; } }

      public bool IsDialogBox { get { return this.ClassName == "#32770"; } }

      public bool IsTaskSwitchWindow { get { return this.ClassName == "#32771"; } }

      public bool IsIconTitle { get { return this.ClassName == "#32772"; } }

      public bool IsMessageOnlyWindow { get { return this.ClassName == "Message"; } }

      public bool IsComboListBox { get { return this.ClassName == "ComboLBox"; } }

      public System.Drawing.Rectangle Rectangle
      {
         get
         {
            System.Drawing.Rectangle res;
            WinApi.GetWindowRect(this.handle, out res);
            return res;
         }
      }

      /// <summary>
      /// Index -16 is GWL_STYLE; the pointer-sized result passes through Int64 and is cut to its
      /// low 32 bits.
      /// </summary>
      public uint Style { get { return (uint)WinApi.GetWindowLong(this.handle, -16).ToInt64(); } }

      /// <summary>
      /// Index -20 is GWL_EXSTYLE, converted the same way as Style.
      /// </summary>
      public uint ExStyle { get { return (uint)WinApi.GetWindowLong(this.handle, -20).ToInt64(); } }

      /// <summary>
      /// Returns false at once for a disabled window; otherwise it restores, shows and focuses the
      /// window, then confirms that it reached the foreground.
      /// </summary>
      public bool Activate()
      {
         if (!this.Enabled)
            return false;

         // 9 is SW_RESTORE, which brings a minimized window back to its normal size before it is
         // shown.
         if (this.Minimized)
            WinApi.ShowWindow(this.handle, 9);

         // 5 is SW_SHOW; the async call does not wait for the window's thread to respond.
         WinApi.ShowWindowAsync(this.handle, 5);

         int procID;
         int threadID = WinApi.GetWindowThreadProcessId(this.handle, out procID);
         // Attaching the calling thread's input to the window's thread lets SetFocus and
         // SetActiveWindow, which act on per-thread input state, reach a window owned by another
         // thread; the attachment is undone right after.
         WinApi.AttachThreadInput(WinApi.GetCurrentThreadId(), threadID, true);
         WinApi.SetForegroundWindow(this.handle);
         WinApi.SetFocus(this.handle);
         WinApi.SetActiveWindow(this.handle);
         WinApi.AttachThreadInput(WinApi.GetCurrentThreadId(), threadID, false);

         // Gives the switch 100 ms to take effect; if another window still holds the foreground,
         // false is returned.
         System.Threading.Thread.Sleep(100);
         if (WinApi.GetForegroundWindow() != this.handle)
            return false;

         System.Threading.Thread.Sleep(50);
         return true;
      }

      /// <summary>
      /// Blocks until the window's thread has handled the message and returns its result.
      /// </summary>
      public System.IntPtr SendMessage(uint msg, System.IntPtr wParam, System.IntPtr lParam)
      {
         return WinApi.SendMessage(this.handle, msg, wParam, lParam);
      }

      /// <summary>
      /// Queues the message and returns at once; the result only tells whether posting succeeded.
      /// </summary>
      public bool PostMessage(uint msg, System.IntPtr wParam, System.IntPtr lParam)
      {
         return WinApi.PostMessage(this.handle, msg, wParam, lParam);
      }

      /// <summary>
      /// Stops at the first match, which the callback records on the search properties object.
      /// A handle from an earlier search is cleared first, so only a window found now counts.
      /// </summary>
      private void Find()
      {
         this.searchProperties.Handle = System.IntPtr.Zero;
         Window.EnumWindows(EnumWindowsProcedure, 0);
         this.handle = this.searchProperties.Handle;
         if (this.handle == System.IntPtr.Zero)
            throw new WindowNotFoundException("");
      }

      /// <summary>
      /// Checks each filter in turn and continues on the first mismatch; an unset filter, meaning
      /// null or a ProcessId of 0, matches any window. Returning false after recording the handle
      /// stops EnumWindows at the first match.
      /// </summary>
      private bool EnumWindowsProcedure(System.IntPtr handle, int lParam)
      {
         if (this.searchProperties.ClassName != null && this.searchProperties.ClassName != Window.GetClassName(handle))
            return true;
         if (this.searchProperties.ClassNameRegex != null && !this.searchProperties.ClassNameRegex.IsMatch(Window.GetClassName(handle)))
            return true;
         if (this.searchProperties.Title != null && this.searchProperties.Title != Window.GetTitle(handle))
            return true;
         if (this.searchProperties.TitleRegex != null && !this.searchProperties.TitleRegex.IsMatch(Window.GetTitle(handle)))
            return true;
         if (this.searchProperties.ProcessId != 0 && this.searchProperties.ProcessId != Window.GetProcessId(handle))
            return true;
         // A null Visible accepts either state; otherwise it must equal IsWindowVisible.
         if (this.searchProperties.Visible != null && this.searchProperties.Visible != WinApi.IsWindowVisible(handle))
            return true;
         this.searchProperties.Handle = handle;
         return false;
      }

      /// <summary>
      /// Uses the same filter chain as EnumWindowsProcedure but reads the static filter and always
      /// returns true, so every window is tested and every match is kept in order.
      /// </summary>
      private static bool EnumWindowsProcedure_Multiple(System.IntPtr handle, int lParam)
      {
         if (Window.staticSearchProperties.ClassName != null && Window.staticSearchProperties.ClassName != Window.GetClassName(handle))
            return true;
         if (Window.staticSearchProperties.ClassNameRegex != null && !Window.staticSearchProperties.ClassNameRegex.IsMatch(Window.GetClassName(handle)))
            return true;
         if (Window.staticSearchProperties.Title != null && Window.staticSearchProperties.Title != Window.GetTitle(handle))
            return true;
         if (Window.staticSearchProperties.TitleRegex != null && !Window.staticSearchProperties.TitleRegex.IsMatch(Window.GetTitle(handle)))
            return true;
         if (Window.staticSearchProperties.ProcessId != 0 && Window.staticSearchProperties.ProcessId != Window.GetProcessId(handle))
            return true;
         if (Window.staticSearchProperties.Visible != null && Window.staticSearchProperties.Visible != WinApi.IsWindowVisible(handle))
            return true;
         Window.foundHandles.Add(handle);
         return true;
      }

      /// <summary>
      /// Reads at most 256 characters into the buffer, which bounds the returned class name.
      /// </summary>
      public static string GetClassName(System.IntPtr handle)
      {
         System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
         WinApi.GetClassName(handle, sb, 256);
         return sb.ToString();
      }

      /// <summary>
      /// The count includes the terminator, so titles longer than 4095 characters are cut off.
      /// </summary>
      public static string GetTitle(System.IntPtr handle)
      {
         System.Text.StringBuilder sb = new System.Text.StringBuilder(4096);
         WinApi.GetWindowText(handle, sb, 4096);
         return sb.ToString();
      }

      public static int GetProcessId(System.IntPtr handle)
      {
         int procID;
         Window.GetWindowThreadProcessId(handle, out procID);
         return procID;
      }

      /// <summary>
      /// Turns the not-found exception into false and discards the window it found.
      /// </summary>
      public static bool TryFind(WindowProperties prop)
      {
         try
         {
            new Window(prop);
            return true;
         }
         catch (WindowNotFoundException)
         {
            return false;
         }
      }

      public static bool TryFind(WindowProperties prop, out Window window)
      {
         try
         {
            window = new Window(prop);
            return true;
         }
         catch (WindowNotFoundException)
         {
            window = null;
            return false;
         }
      }

      /// <summary>
      /// timeout counts seconds at 20 checks of 50 ms each. With a timeout of 2, n is 40, giving up
      /// to 41 lookups and 2000 ms of sleep before false; a timeout of 0 or less allows one lookup.
      /// </summary>
      public static bool WaitToAppear(WindowProperties prop, int timeout)
      {
         int n = timeout * 20;
         while (!TryFind(prop))
         {
            if (n <= 0)
               return false;

            n -= 1;
            System.Threading.Thread.Sleep(50);
         }
         return true;
      }

      /// <summary>
      /// Returns an empty string when MainModule or its FileName is null. GetProcessById throws if
      /// the process is no longer running, and reading MainModule can throw when this process
      /// cannot read the other process's modules.
      /// </summary>
      public string GetExecutablePath()
      {
         using (System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById(this.ProcessId))
         {
            if (process == null)
               return "";

            if (process.MainModule == null)
               return "";

            if (process.MainModule.FileName == null)
               return "";

            return process.MainModule.FileName;
         }
      }
   }
}
