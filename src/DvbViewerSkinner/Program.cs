/*
 * Starts the Windows Forms application: two global handlers forward otherwise unhandled
 * exceptions, each with its own context label, to ErrorHandling.ReportException, then the main
 * form runs until closed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Unclassified;


namespace DvbViewerSkinner
{
	/// <summary>
	/// Hauptklasse des Programms.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt des Programms.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.ThreadException += Application_ThreadException;
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

			Application.EnableVisualStyles();
			// Must run before any window is created, so it comes before the form is constructed.
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}


		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// ExceptionObject need not be an Exception; "as" then passes null.
			ErrorHandling.ReportException(e.ExceptionObject as Exception,
				"Globale Ausnahmebehandlung, UnhandledException");
		}


		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			ErrorHandling.ReportException(e.Exception, "Globale Ausnahmebehandlung, ThreadException");
		}
	}
}
