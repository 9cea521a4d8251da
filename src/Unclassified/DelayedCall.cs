using System;
using System.Windows.Forms;

namespace Unclassified
{
	/// <summary>
	/// Calls a method once, on the UI thread, after a delay. Reset starts the wait again, so that
	/// a burst of Resets leads to a single call.
	/// </summary>
	public class DelayedCall : IDisposable
	{
		public delegate void Callback();

		private readonly Timer timer;
		private readonly Action action;

		protected DelayedCall(Action action, int milliseconds)
		{
			this.action = action;
			timer = new Timer();
			timer.Interval = Math.Max(1, milliseconds);
			timer.Tick += Timer_Tick;
		}

		public static DelayedCall Create(Callback callback, int milliseconds)
		{
			return new DelayedCall(new Action(callback), milliseconds);
		}

		/// <summary>
		/// Starts the wait (again); the callback runs when it has passed without another Reset.
		/// </summary>
		public void Reset()
		{
			timer.Stop();
			timer.Start();
		}

		/// <summary>
		/// Cancels a pending wait and calls the callback at once.
		/// </summary>
		public void FireNow()
		{
			timer.Stop();
			action();
		}

		public void Dispose()
		{
			timer.Dispose();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			FireNow();
		}
	}

	/// <summary>
	/// A delayed call that passes an argument to its callback.
	/// </summary>
	public class DelayedCall<T> : DelayedCall
	{
		public new delegate void Callback(T argument);

		private DelayedCall(Action action, int milliseconds)
			: base(action, milliseconds)
		{
		}

		public static DelayedCall<T> Create(Callback callback, T argument, int milliseconds)
		{
			return new DelayedCall<T>(() => callback(argument), milliseconds);
		}
	}
}
