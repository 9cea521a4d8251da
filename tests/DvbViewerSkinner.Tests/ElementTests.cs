using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DvbViewerSkinner.Tests.SampleSkinTests;

namespace DvbViewerSkinner.Tests
{
	/// <summary>
	/// Elements that a page of their own holds, loaded with the sample skin's templates.
	/// </summary>
	public class ElementTests
	{
		/// <summary>
		/// The colour that the sample skin's focus.png paints, as the edge checks below expect.
		/// </summary>
		private static readonly Color Focus = Color.FromArgb(230, 160, 20);

		/// <summary>
		/// Loads a copy of the sample skin, its templates changed by the edit, with one more page
		/// that holds the items.
		/// </summary>
		private static SkinFileData LoadPageWith(MainForm form, string items, System.Func<string, string> editReferences = null)
		{
			string dir = JobTests.CopySampleSkin();
			string references = Path.Combine(dir, "references.xml");
			if (editReferences != null)
				File.WriteAllText(references, editReferences(File.ReadAllText(references)));
			// The extra page is written as mytest.xml and looked up by that name after loading.
			File.WriteAllText(Path.Combine(dir, "mytest.xml"), "<screen default=\"0\" allowoverlay=\"true\" hasbg=\"false\"><items>" + items + "</items></screen>");
			LoadShippedLists();
			Call(form, "LoadSkin", dir);
			return Field<Dictionary<SkinFileData, TreeNode>>(form, "pageNodes").Keys.Single(p => p.FileName == "mytest.xml");
		}

		[Fact]
		public void RightEdgesFollowTheMiddlePartAndListsWithoutARowStepStillPaint()
		{
			const string edges = "<subcontrols><control><description>left</description><type>image</type><width>10</width><texture>focus.png</texture></control>"
				+ "<control><description>right</description><type>image</type><width>10</width><texture>focus.png</texture></control></subcontrols>";
			using (MainForm form = NewMainForm())
			{
				SkinFileData page = LoadPageWith(form,
					"<item><type>progress</type><id>1</id><x>0</x><y>0</y><width>200</width><height>20</height>" + edges + "</item>"
					+ "<item><type>tickprogress</type><id>2</id><x>0</x><y>100</y><width>200</width><height>8</height>" + edges + "</item>"
					+ "<item><type>listcontrol</type><id>3</id><x>0</x><y>200</y><width>300</width><height>200</height><itemheight>0</itemheight><space>0</space></item>"
					+ "<item><type>menu</type><id>4</id><x>300</x><y>200</y><width>300</width><height>200</height><space>0</space>"
					+ "<subcontrols><control><description>button</description><type>button</type><height>0</height></control></subcontrols></item>");

				// The middle part is 40% of 200 less both edges, 10 to 69, so the right edge is 70 to 79
				using (Bitmap bitmap = JobTests.Paint(page.Controls[0]))
					Assert.Equal(Focus, bitmap.GetPixel(75, 10));
				// For a tick progress it is 65%, 10 to 119, and the right edge 120 to 129
				using (Bitmap bitmap = JobTests.Paint(page.Controls[1]))
					Assert.Equal(Focus, bitmap.GetPixel(125, 104));

				// These only have to finish painting within Paint's time limit. A row height of 0
				// with no space between rows would otherwise never advance.
				JobTests.Paint(page.Controls[2]).Dispose();
				JobTests.Paint(page.Controls[3]).Dispose();
			}
		}

		[Fact]
		public void LeftOutPositionAndFontsComeFromTheTemplates()
		{
			using (MainForm form = NewMainForm())
			{
				SkinFileData page = LoadPageWith(form,
					"<item><type>button3part</type><id>1</id><x>0</x><y>0</y><width>200</width><height>40</height>"
					+ "<subcontrols><control><description>imgicon</description><type>image</type></control></subcontrols></item>"
					// templates without a label or a spin control
					+ "<item><type>progress</type><id>2</id><x>0</x><y>100</y><width>200</width><height>20</height>"
					+ "<subcontrols><control><description>label</description><type>label</type><label>Ton</label></control></subcontrols></item>"
					+ "<item><type>listcontrol</type><id>3</id><x>0</x><y>200</y><width>300</width><height>200</height>"
					+ "<subcontrols><control><description>updown</description><type>spincontrol</type></control></subcontrols></item>",
					xml => xml.Replace("<description>imgicon</description><type>image</type>", "<description>imgicon</description><type>image</type><x>5</x><y>6</y>"));

				Assert.Equal(new Point(5, 6), ((OsdIconButton)page.Controls[0]).IconImage.Location);
				OsdFont normal = Common.GetFontForName("Normal");
				// The templates have no label or spin control to copy from, so these fonts end up
				// as the font named Normal.
				Assert.Equal(normal, ((OsdProgress)page.Controls[1]).Label.Font);
				Assert.Equal(normal, ((OsdListBox)page.Controls[2]).SpinControl.Font);
			}
		}
	}
}
