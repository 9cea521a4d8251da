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
			Assert.Equal(font, converter.ConvertFromString(text));
			Assert.Equal("", OsdFont.Empty.ToString());
		}

		[Fact]
		public void FontDialogAndVariablesWindowOpenWithoutAViewer()
		{
			OsdFont font = new OsdFont("DejaVu Sans", 20, true);
			using (OsdFontSelectionDialog dialog = new OsdFontSelectionDialog(font, null))
			{
				dialog.Show();
				Application.DoEvents();
				Assert.Equal(font, dialog.OsdFont);
				// The preview disposes its old font, which must not be the dialog's own
				Assert.True(dialog.Font.GetHeight() > 0);
			}
			using (VariablesForm form = new VariablesForm())
			{
				form.Show();
				Application.DoEvents();
				Assert.Equal(0, SampleSkinTests.Field<DataGridView>(form, "VariablesGrid").RowCount);
			}
		}
	}
}
