using System.Drawing;
using Unclassified.Drawing;
using Xunit;

namespace DvbViewerSkinner.Tests
{
	public class ColorMathTests
	{
		[Fact]
		public void BlendGivesTheSecondColoursShareAlphaIncluded()
		{
			Color a = Color.FromArgb(0, 0, 100, 200);
			Color b = Color.FromArgb(200, 100, 200, 0);

			Assert.Equal(a, ColorMath.Blend(a, b, 0));
			Assert.Equal(b.ToArgb(), a.Blend(b, 1).ToArgb());
			// Each channel moves three quarters of the way to b: alpha 0 to 150, red 0 to 75,
			// green 100 to 175, blue 200 to 50.
			Assert.Equal(Color.FromArgb(150, 75, 175, 50), a.Blend(b, 0.75));
		}
	}
}
