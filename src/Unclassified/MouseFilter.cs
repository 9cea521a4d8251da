using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Unclassified
{
	/// <summary>
	/// Filters the application's mouse messages. With DispatchMouseWheel set, mouse-wheel messages
	/// go to the control under the pointer instead of the focused one.
	/// </summary>
	public class MouseFilter : Component, IMessageFilter
	{
		private const int WM_MOUSEWHEEL = 0x020A;

		/// <summary>
		/// WndProc is protected and takes its Message by reference, so it is looked up with a
		/// by-ref parameter type and called by reflection.
		/// </summary>
		private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc",
			BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Message).MakeByRefType() }, null);

		private bool dispatchMouseWheel;

		public MouseFilter(IContainer container)
		{
			container.Add(this);
		}

		[DefaultValue(false)]
		public bool DispatchMouseWheel
		{
			get { return dispatchMouseWheel; }
			set
			{
				// Setting the same value again returns early, so the filter is never added twice
				// and every add has exactly one remove.
				if (value == dispatchMouseWheel)
					return;
				dispatchMouseWheel = value;
				if (value)
					Application.AddMessageFilter(this);
				else
					Application.RemoveMessageFilter(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Removes the filter, so the application stops calling this component once it is
			// disposed.
			DispatchMouseWheel = false;
			base.Dispose(disposing);
		}

		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_MOUSEWHEEL)
				return false;
			try
			{
				Control receiver = Control.FromHandle(m.HWnd);
				// A message for a window that is not a managed control is matched against the
				// active form instead.
				Form form = receiver != null ? receiver.FindForm() : Form.ActiveForm;
				if (form == null)
					return false;

				// The deepest visible control under the pointer
				Point pos = Control.MousePosition;
				if (!form.Bounds.Contains(pos))
					return false;
				Control target = form;
				Control child;
				while ((child = target.GetChildAtPoint(target.PointToClient(pos), GetChildAtPointSkip.Invisible)) != null)
				{
					target = child;
				}
				// When the control under the pointer already receives the message, it passes on
				// unchanged.
				if (target == receiver)
					return false;

				Message msg = Message.Create(target.Handle, m.Msg, m.WParam, m.LParam);
				wndProc.Invoke(target, new object[] { msg });
				return true;
			}
			catch
			{
				// Any failure lets the message pass on instead of being swallowed.
				return false;
			}
		}
	}
}
