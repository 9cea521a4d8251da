using System;
using System.Drawing;
using System.Windows.Forms;
using Unclassified.UI;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Zeigt den Programmnamen und die Version an.
	/// </summary>
	public partial class AboutForm : Form
	{
		/// <summary>
		/// Seconds left until the dialog may be closed.
		/// </summary>
		private int delay;

		public AboutForm()
		{
			InitializeComponent();
			UIPreferences.UpdateFont(this, this.Font, SystemFonts.MessageBoxFont);
			VersionLabel.Text = "Version " + Application.ProductVersion;
		}

		/// <summary>
		/// Gibt die Schaltfläche zum Schließen erst nach einem kurzen Countdown frei.
		/// </summary>
		public void SetDelay()
		{
			delay = 5;
			MyCloseButton.Enabled = false;
			ControlBox = false;
			UpdateCloseButton();
			DelayTimer.Start();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// While the countdown runs, the dialog stays open.
			if (delay > 0 && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
			}
			base.OnFormClosing(e);
		}

		private void DelayTimer_Tick(object sender, EventArgs e)
		{
			delay--;
			if (delay <= 0)
			{
				DelayTimer.Stop();
				MyCloseButton.Enabled = true;
				ControlBox = true;
			}
			UpdateCloseButton();
		}

		private void UpdateCloseButton()
		{
			MyCloseButton.Text = delay > 0 ? "Schließen (" + delay + ")" : "Schließen";
		}
	}
}
