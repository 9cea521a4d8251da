/*
 * Loads the sample skin into a main window and checks its pages, control types, list lookups,
 * drawing, zoomed hit testing, and saving with reload. Private members of MainForm and Common are
 * reached by reflection through Field, Call and typeof lookups. Each test fills Common's lists
 * with LoadShippedLists before LoadSkin, because the controls show stored keys by the display
 * names in those lists. Each test also creates its window with NewMainForm inside a using block,
 * so the form's delayed calls stop with it. Tests that change files work on the directory from
 * JobTests.CopySampleSkin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DvbViewerSkinner.Tests
{
	public class SampleSkinTests
	{
		internal static string SampleSkinPath
		{
			get
			{
				// Walks up from the output folder until a parent holds SampleSkin. If none does,
				// GetDirectoryName reaches null at the root and Path.Combine throws instead of
				// looping forever.
				string dir = AppDomain.CurrentDomain.BaseDirectory;
				while (!Directory.Exists(Path.Combine(dir, "SampleSkin")))
					dir = Path.GetDirectoryName(dir);
				return Path.Combine(dir, "SampleSkin");
			}
		}

		internal static T Field<T>(object o, string name)
		{
			// Only fields declared on the runtime type itself are found. A wrong name makes
			// GetField return null, and GetValue then throws NullReferenceException.
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		internal static object Call(object o, string name, params object[] args)
		{
			// Exceptions thrown by the called method arrive wrapped in TargetInvocationException.
			return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
		}

		/// <summary>
		/// A main window whose delayed list and grid updates stop when it is disposed, as they do
		/// when the program ends; otherwise they would fire on disposed controls in a later test.
		/// </summary>
		internal static MainForm NewMainForm()
		{
			MainForm form = new MainForm();
			form.Disposed += (s, e) =>
			{
				Field<Unclassified.DelayedCall>(form, "fillObjectsDc").Dispose();
				Field<Unclassified.DelayedCall>(form, "refreshPropertiesDc").Dispose();
			};
			return form;
		}

		private static OsdControl ControlById(SkinFileData page, int id)
		{
			// Single throws unless exactly one control other than the video window has this ID.
			return page.Controls.Single(c => c.ControlID == id && !(c is OsdVideoWindow));
		}

		/// <summary>
		/// Common reads the lists beside Application.ExecutablePath, which is the test host here;
		/// this reads the files that the build puts beside the program through Common's own
		/// ReadListFiles.
		/// </summary>
		internal static void LoadShippedLists()
		{
			// Each pair is a Common field name and the list file in the test output folder.
			foreach (string[] list in new[] { new[] { "actions", "Actions.ini" }, new[] { "hyperlinks", "Hyperlinks.ini" }, new[] { "scriptFunctions", "ScriptFunctions.ini" } })
			{
				Dictionary<string, string> dict = new Dictionary<string, string>();
				// The last argument is true for actions and hyperlinks and false for script
				// functions.
				typeof(Common).GetMethod("ReadListFiles", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null,
					new object[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, list[1]), null, dict, list[0] != "scriptFunctions" });
				// Replacing the static field gives every test freshly read lists, whatever an
				// earlier test left there.
				typeof(Common).GetField(list[0], BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, dict);
			}
		}

		[Fact]
		public void LoadSkinGivesThePagesControlsAndListEntries()
		{
			LoadShippedLists();
			Assert.Equal("OSD-Menu", Common.Actions["111"]);
			Assert.Equal("Ton", Common.Hyperlinks["MyVolume"]);
			Assert.Contains("ShowClock", Common.ScriptFunctions.Keys);

			using (MainForm form = NewMainForm())
			{
				Call(form, "LoadSkin", SampleSkinPath);
				Dictionary<SkinFileData, TreeNode> pages = Field<Dictionary<SkinFileData, TreeNode>>(form, "pageNodes");
				Assert.Equal(new[] { "Vorlagen", "Hauptmenü", "Lautstärke" }, pages.Keys.Select(p => p.DisplayName).ToArray());
				SkinFileData home = pages.Keys.Single(p => p.FileName == "myhome.xml");
				SkinFileData volume = pages.Keys.Single(p => p.FileName == "myvolume.xml");
				Assert.True(home.IsPopUp);
				Assert.True(volume.IsOverlay);
				// Thirteen controls on the home page, the video window last; the objects list
				// checked at the end shows the same count.
				Assert.Equal(new[] { "OsdImage", "OsdLabel", "OsdButton", "OsdButton", "OsdIconButton", "OsdCheckMark", "OsdToggleButton", "OsdSelectButton", "OsdSpinControl", "OsdTextBox", "OsdListBox", "OsdNumInput", "OsdVideoWindow" },
					home.Controls.Select(c => c.GetType().Name).ToArray());
				Assert.Equal(new[] { "OsdImage", "OsdLabel", "OsdProgress", "OsdTickProgress", "OsdSlider" },
					volume.Controls.Select(c => c.GetType().Name).ToArray());

				// Stored keys show as the lists' display names
				Assert.Equal("OSD-Menu", ((OsdButton)ControlById(home, 10)).Action);
				Assert.Equal("Ton", ((OsdButton)ControlById(home, 11)).Hyperlink);
				Assert.Equal("ShowClock", ((OsdButton)ControlById(home, 11)).ScriptFunction);
				// The shadow color keeps its full ARGB value, alpha included.
				Assert.Equal(new OsdColor(0xff123456), ((OsdLabel)ControlById(home, 2)).ShadowColor);

				Call(form, "LoadPage", home);
				Assert.Equal(13, Field<ListView>(form, "ObjectsList").Items.Count);
			}
		}

		[Fact]
		public void TemplateThatCannotBeReadIsSkippedAndThePagesStillLoad()
		{
			string dir = JobTests.CopySampleSkin();
			string references = Path.Combine(dir, "references.xml");
			// Adds a control with only an id to every controls section of references.xml, a
			// control the loader cannot turn into an object.
			File.WriteAllText(references, File.ReadAllText(references).Replace("<controls>", "<controls><control><id>0</id></control>"));

			LoadShippedLists();
			using (MainForm form = NewMainForm())
			{
				// Answering is given DialogResult.OK for the box that the broken control brings
				// up, and it returns the titles it saw. Loading must still yield three pages and
				// home's 13 controls.
				List<string> titles = JobTests.Answering(DialogResult.OK, () => Call(form, "LoadSkin", dir));
				Assert.Contains("Nicht unterstützter Objekttyp", titles);
				Dictionary<SkinFileData, TreeNode> pages = Field<Dictionary<SkinFileData, TreeNode>>(form, "pageNodes");
				Assert.Equal(3, pages.Count);
				Assert.Equal(13, pages.Keys.Single(p => p.FileName == "myhome.xml").Controls.Count);
			}
		}

		[Fact]
		public void EveryControlOfTheSamplePagesIsDrawnTheCheckImageBesideItsText()
		{
			LoadShippedLists();
			using (MainForm form = NewMainForm())
			{
				Call(form, "LoadSkin", SampleSkinPath);
				// The references page is skipped. Every control on the other pages must cover more
				// than 20 painted pixels within its own rectangle.
				foreach (SkinFileData page in Field<Dictionary<SkinFileData, TreeNode>>(form, "pageNodes").Keys.Where(p => !p.IsReferences))
				{
					foreach (OsdControl control in page.Controls)
					{
						using (System.Drawing.Bitmap bitmap = JobTests.Paint(control))
						{
							// Two points 15 pixels in from the right and left edges, both 15
							// pixels down, tell the check image's orange apart from the text side.
							if (control is OsdCheckMark)
							{
								// The first paint puts the check image at the right end, after the text
								Assert.Equal(System.Drawing.Color.FromArgb(230, 160, 20), bitmap.GetPixel(control.Left + control.Width - 15, control.Top + 15));
								Assert.NotEqual(System.Drawing.Color.FromArgb(230, 160, 20), bitmap.GetPixel(control.Left + 15, control.Top + 15));
							}
							Assert.True(JobTests.Pixels(bitmap, control.Rectangle).Count > 20, control + " is not drawn");
						}
					}
				}
				SkinFileData home = Field<Dictionary<SkinFileData, TreeNode>>(form, "pageNodes").Keys.Single(p => p.FileName == "myhome.xml");
				Assert.Equal(new System.Drawing.Rectangle(460, 40, 200, 50), home.Controls.OfType<OsdVideoWindow>().Single().Rectangle);
			}
		}

		[Fact]
		public void CanvasAtHalfZoomDrawsAndSelectsInPageCoordinates()
		{
			LoadShippedLists();
			using (MainForm form = NewMainForm())
			{
				Call(form, "LoadSkin", SampleSkinPath);
				SkinFileData home = Field<Dictionary<SkinFileData, TreeNode>>(form, "pageNodes").Keys.Single(p => p.FileName == "myhome.xml");
				Call(form, "LoadPage", home);
				OsdCanvas canvas = Field<OsdCanvas>(form, "OsdCanvas");
				// Button 10 at 60, 110, 250 x 40 becomes 30, 55, 125 x 20 at half zoom, so canvas
				// point 92, 65 lies inside it. Mapped back to the page, that point is 184, 130.
				canvas.ZoomFactor = 0.5f;
				canvas.Size = new System.Drawing.Size(360, 288);

				// Button 10 (60, 110, 250 x 40) shows its orange focus image, halved with the page
				using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(360, 288))
				{
					canvas.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, 360, 288));
					System.Drawing.Color pixel = bitmap.GetPixel(92, 65);
					Assert.Equal(230, pixel.R);
					Assert.Equal(160, pixel.G);
				}

				// A click there selects it, with the modifier keys read as the canvas reads them
				MethodInfo mouseDown = typeof(OsdCanvas).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
				mouseDown.Invoke(canvas, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 92, 65, 0) });
				Assert.Equal(10, canvas.SelectedOsdControls.Single().ControlID);
			}
		}

		[Fact]
		public void SavedPageKeepsKeysAndLoadsBack()
		{
			// Saving writes into the skin folder, so this test works on the directory from
			// CopySampleSkin rather than on SampleSkinPath.
			string dir = JobTests.CopySampleSkin();

			LoadShippedLists();
			using (MainForm form = NewMainForm())
			{
				Call(form, "LoadSkin", dir);
				Dictionary<SkinFileData, TreeNode>.KeyCollection pages = Field<Dictionary<SkinFileData, TreeNode>>(form, "pageNodes").Keys;
				SkinFileData home = pages.Single(p => p.FileName == "myhome.xml");
				SkinFileData volume = pages.Single(p => p.FileName == "myvolume.xml");
				// Save takes the skin data that the form holds in its skinData field.
				home.Save(Field<SkinData>(form, "skinData"));
				volume.Save(Field<SkinData>(form, "skinData"));

				string xml = File.ReadAllText(Path.Combine(dir, "myhome.xml"));
				// The file holds the stored keys 111 and MyVolume, not the display names that the
				// controls show.
				Assert.Contains("<action>111</action>", xml);
				Assert.Contains("<hyperlink>MyVolume</hyperlink>", xml);

				// Reloading from the saved file must map the keys back to names and keep all 13
				// objects.
				home.Load();
				Assert.Equal("OSD-Menu", ((OsdButton)ControlById(home, 10)).Action);
				Assert.Equal(new OsdColor(0xff123456), ((OsdLabel)ControlById(home, 2)).ShadowColor);
				Assert.Equal(13, home.ObjectCount);

				// sizes that the writers leave out come from the templates
				volume.Load();
				Assert.Equal(30, ((OsdCheckMark)ControlById(home, 13)).CheckedImage.Height);
				Assert.Equal(8, ((OsdIconButton)ControlById(home, 12)).LeftImage.Width);
				Assert.Equal(6, ((OsdTickProgress)ControlById(volume, 4)).TickImage.Width);
			}
		}
	}
}
