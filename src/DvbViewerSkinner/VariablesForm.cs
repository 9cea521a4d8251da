/*
 * Shows a tool window of variable names and values from DvbViewerConnection.Instance, narrowed by
 * the filter text. A full reload runs through a delayed call: the constructor fires it
 * immediately, and each filter edit resets it. While the auto-update box is checked, the 500 ms
 * timer only refreshes the values of keys already listed. F7 closes the window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Unclassified;
using Unclassified.UI;

namespace DvbViewerSkinner
{
	public partial class VariablesForm : Form
	{
		/// <summary>
		/// Remembers the last applied font so that a system change can swap it out for the current
		/// message-box font.
		/// </summary>
		private Font prevFont;
		private DelayedCall updateVariablesDc;

		public VariablesForm()
		{
			InitializeComponent();

			// Fonts zuweisen
			UIPreferences.UpdateFont(this, this.Font, SystemFonts.MessageBoxFont);
			prevFont = this.Font;

			// Adds three size grips with Quarter values 2, 3 and 4, each brought in front of the
			// layout panel.
			for (int i = 2; i <= 4; i++)
			{
				MySizeGrip grip = new MySizeGrip();
				grip.KeepBottomRight = true;
				grip.Quarter = i;
				this.Controls.Add(grip);
				grip.BringToFront();
			}

			updateVariablesDc = DelayedCall.Create(UpdateVariables, 200);
			updateVariablesDc.FireNow();
		}

		protected override void OnSystemColorsChanged(EventArgs e)
		{
			base.OnSystemColorsChanged(e);

			// Fonts wechseln?
			UIPreferences.UpdateFormFont(this, prevFont, SystemFonts.MessageBoxFont);
			prevFont = this.Font;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.F7) && !e.Alt && !e.Control && !e.Shift)
			{
				this.Close();
				e.SuppressKeyPress = e.Handled = true;
			}

			base.OnKeyDown(e);
		}

		private void FilterText_TextChanged(object sender, EventArgs e)
		{
			// Resets the delayed call instead of reloading directly, so each keystroke does not
			// trigger its own reload.
			updateVariablesDc.Reset();
		}

		private void UpdateVariables()
		{
			// A null result is treated as empty, which clears the grid through RowCount = 0.
			Dictionary<string, string> values = DvbViewerConnection.Instance.GetData(FilterText.Text) ?? new Dictionary<string, string>();

			List<string> keyList = new List<string>(values.Keys);
			// Sorts case-insensitively, so "abc" comes before "Bcd".
			keyList.Sort(CaselessStringComparer);

			try
			{
				VariablesGrid.SuspendLayout();
				// Redrawing is switched off while the rows are rewritten; the finally block turns
				// it back on and refreshes even if a call throws.
				WinApi.SendMessage(VariablesGrid.Handle, WinApi.WM_SETREDRAW, new IntPtr(0), IntPtr.Zero);
				VariablesGrid.RowCount = values.Count;

				int row = 0;
				foreach (string key in keyList)
				{
					VariablesGrid.Rows[row].Cells[0].Value = key;
					VariablesGrid.Rows[row].Cells[1].Value = values[key];
					row++;
				}
			}
			finally
			{
				WinApi.SendMessage(VariablesGrid.Handle, WinApi.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
				VariablesGrid.ResumeLayout();
				VariablesGrid.Refresh();
			}
	}

		private int CaselessStringComparer(string a, string b)
		{
			// Nulls sort first; both strings are lowercased before comparing.
			if ((a == null) && (b == null)) return 0;
			if (a == null) return -1;
			if (b == null) return 1;
			return a.ToLower().CompareTo(b.ToLower());
		}

		private void VariablesUpdateTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				VariablesGrid.SuspendLayout();
				WinApi.SendMessage(VariablesGrid.Handle, WinApi.WM_SETREDRAW, new IntPtr(0), IntPtr.Zero);

				for (int row = 0; row < VariablesGrid.RowCount; row++)
				{
					// Only rows that are already shown are re-queried; new keys appear only after
					// a full reload.
					string key = VariablesGrid.Rows[row].Cells[0].Value.ToString();
					string value = DvbViewerConnection.Instance.GetDataValue(key);
					VariablesGrid.Rows[row].Cells[1].Value = value;
				}
			}
			finally
			{
				WinApi.SendMessage(VariablesGrid.Handle, WinApi.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
				VariablesGrid.ResumeLayout();
				VariablesGrid.Refresh();
			}
		}

		private void AutoUpdateCheck_CheckedChanged(object sender, EventArgs e)
		{
			VariablesUpdateTimer.Enabled = AutoUpdateCheck.Checked;
		}
	}
}
