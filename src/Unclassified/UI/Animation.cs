using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace Unclassified.UI
{
	/// <summary>
	/// Runs a value from a start value over a given change within a duration, calling back on the
	/// UI thread at each step. The animation starts at once.
	/// </summary>
	public class Animation
	{
		/// <summary>
		/// Keeps running animations alive until they have finished.
		/// </summary>
		private static readonly List<Animation> running = new List<Animation>();

		private readonly object target;
		private readonly int value;
		private readonly int startValue;
		private readonly int duration;
		private readonly AnimationCallback callback;
		private readonly AnimationFinishedHandler finished;
		private readonly Stopwatch stopwatch = Stopwatch.StartNew();
		private readonly Timer timer = new Timer();

		/// <param name="type">The kind of animation. Only <see cref="AnimationTypes.Callback"/>
		/// exists here: the value is handed to the callback.</param>
		/// <param name="target">The object handed to the callback.</param>
		/// <param name="value">The change of the value over the whole animation.</param>
		/// <param name="finished">Called when the animation has ended, or null.</param>
		/// <param name="duration">The duration in milliseconds.</param>
		/// <param name="callback">Called with each new value.</param>
		/// <param name="startValue">The value at the start.</param>
		public Animation(AnimationTypes type, object target, int value, AnimationFinishedHandler finished, int duration, AnimationCallback callback, int startValue)
		{
			this.target = target;
			this.value = value;
			this.finished = finished;
			this.duration = duration;
			this.callback = callback;
			this.startValue = startValue;

			running.Add(this);
			timer.Interval = 15;
			timer.Tick += Timer_Tick;
			timer.Start();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			double progress = duration > 0 ? Math.Min(1.0, stopwatch.ElapsedMilliseconds / (double)duration) : 1.0;
			if (progress >= 1.0)
			{
				timer.Stop();
				timer.Dispose();
				running.Remove(this);
			}
			callback(target, startValue + (int)Math.Round(value * progress));
			if (progress >= 1.0 && finished != null)
			{
				finished(target);
			}
		}
	}
}
