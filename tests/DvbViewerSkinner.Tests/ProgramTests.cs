/*
 * Runs the program's real entry point and an error report, closing each window from a UI callback
 * once it is visible. It then checks the main window's title and that the report for a deep stack
 * is at most 768 pixels high.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Unclassified;
using Xunit;

namespace DvbViewerSkinner.Tests
{
	public class ProgramTests
	{
		[Fact]
		public void MainOpensTheMainWindow()
		{
			string title = null;
			EventHandler idle = null;
			// Unsubscribes itself first so it runs only once. Closing the main window ends
			// Application.Run, so the entry point returns and the thread finishes.
			idle = (s, e) =>
			{
				MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
				if (form != null && form.Visible)
				{
					Application.Idle -= idle;
					title = form.Text;
					form.Close();
				}
			};
			Thread thread = new Thread(() =>
			{
				Application.Idle += idle;
				typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(60000), "Application.Run did not end");
			Assert.StartsWith("Unclassified DvbViewerSkinner ", title);
		}

		/// <summary>
		/// NoInlining keeps each level as its own stack frame, so the 80-deep recursion gives a
		/// long trace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Recurse(int depth)
		{
			if (depth == 0)
				throw new InvalidOperationException("Testfehler");
			Recurse(depth - 1);
		}

		[Fact]
		public void ErrorReportOfADeepStackFitsOnTheScreen()
		{
			Exception ex = null;
			try
			{
				Recurse(80);
			}
			catch (Exception e)
			{
				ex = e;
			}

			Application.DoEvents();   // see LibraryTests.DelayedCallFiresOnceAfterSeveralResets
			Rectangle bounds = Rectangle.Empty;
			// bounds is read right after ReportException returns, so this timer must find and
			// close the box while that call is still running.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Fehler");
				if (box != null && box.Visible)
				{
					timer.Stop();
					bounds = box.Bounds;
					box.Close();
				}
			};
			timer.Start();
			ErrorHandling.ReportException(ex, "Test");
			Assert.InRange(bounds.Height, 1, 768);
		}
	}
}
