using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

namespace DvbViewerSkinner.Tests
{
	public class DialogTests
	{
		[Fact]
		public void OsdFontConvertsToTheStringThatItIsReadFrom()
		{
			OsdFont font = new OsdFont("DejaVu Sans", 20, true, false, true);
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(OsdFont));

			string text = font.ToString();
			// ToString's format must stay readable by the type converter, or this round trip
			// breaks.
			Assert.Equal(font, converter.ConvertFromString(text));
			// The empty font is written as an empty string.
			Assert.Equal("", OsdFont.Empty.ToString());
		}

		[Fact]
		public void FontDialogOpensWithItsFont()
		{
			OsdFont font = new OsdFont("DejaVu Sans", 20, true);
			using (OsdFontSelectionDialog dialog = new OsdFontSelectionDialog(font, null))
			{
				dialog.Show();
				// Pending messages are handled, so the dialog has finished loading before it is
				// checked.
				Application.DoEvents();
				Assert.Equal(font, dialog.OsdFont);
				// The preview disposes its old font, which must not be the dialog's own
				Assert.True(dialog.Font.GetHeight() > 0);
			}
		}

		[Fact]
		public void InfoWithDelayClosesOnlyAfterItsCountdown()
		{
			Application.DoEvents();   // see LibraryTests.DelayedCallFiresOnceAfterSeveralResets
			using (AboutForm about = new AboutForm())
			{
				about.Show();
				about.SetDelay();
				// Closing during the countdown must be refused: the window stays visible and the
				// button disabled.
				about.Close();
				Application.DoEvents();
				Assert.True(about.Visible);
				Button close = SampleSkinTests.Field<Button>(about, "MyCloseButton");
				Assert.False(close.Enabled);

				// Waits up to 8 seconds for the countdown to enable the button again.
				LibraryTests.PumpUntil(() => close.Enabled, 8000);
				Assert.True(close.Enabled);
				about.Close();
				Application.DoEvents();
				Assert.False(about.Visible);
			}
		}
	}
}
