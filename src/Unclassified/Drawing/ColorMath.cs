using System;
using System.Drawing;

namespace Unclassified.Drawing
{
	/// <summary>
	/// Calculations with colours.
	/// </summary>
	public static class ColorMath
	{
		/// <summary>
		/// Mixes two colours, alpha included.
		/// </summary>
		/// <param name="a">First colour.</param>
		/// <param name="b">Second colour.</param>
		/// <param name="ratio">Share of the second colour, from 0 (only a) to 1 (only b).</param>
		public static Color Blend(this Color a, Color b, double ratio)
		{
			return Color.FromArgb(
				Mix(a.A, b.A, ratio),
				Mix(a.R, b.R, ratio),
				Mix(a.G, b.G, ratio),
				Mix(a.B, b.B, ratio));
		}

		private static int Mix(int a, int b, double ratio)
		{
			return (int)Math.Round(a + (b - a) * ratio);
		}
	}
}
