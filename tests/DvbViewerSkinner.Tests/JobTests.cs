using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Unclassified;
using Xunit;
using static DvbViewerSkinner.Tests.SampleSkinTests;

namespace DvbViewerSkinner.Tests
{
	/// <summary>
	/// One test a job, driving MainForm the way the program joins it, on a copy of the sample skin.
	/// </summary>
	public class JobTests
	{
		internal static string CopySampleSkin()
		{
			// Each copy goes into a fresh GUID-named folder under the temp path, so tests never
			// share or overwrite files.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(SampleSkinPath, "*", SearchOption.AllDirectories))
			{
				// The part after SampleSkinPath is appended to dir, so SampleSkinPath must not end
				// with a separator.
				string target = dir + file.Substring(SampleSkinPath.Length);
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			return dir;
		}

		/// <summary>
		/// Shows the main window with a copy of the sample skin and selects a page in the tree.
		/// </summary>
		internal static MainForm OpenPage(string fileName, out SkinFileData page)
		{
			LoadShippedLists();
			Application.DoEvents();
			MainForm form = NewMainForm();
			form.Show();
			Call(form, "LoadSkin", CopySampleSkin());
			Dictionary<SkinFileData, TreeNode> nodes = Field<Dictionary<SkinFileData, TreeNode>>(form, "pageNodes");
			page = nodes.Keys.Single(p => p.FileName == fileName);
			// Selecting the page's node shows it on the canvas. The pumped messages let the
			// selection handling run.
			Field<TreeView>(form, "ProjectTree").SelectedNode = nodes[page];
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// A left click on the canvas at a point in page coordinates.
		/// </summary>
		private static void Click(OsdCanvas canvas, int x, int y)
		{
			// Page coordinates are scaled by the zoom, and x also by 4/3 with widescreen
			// simulation. At zoom 2 with widescreen, page 300, 200 becomes 800, 400.
			float zoomX = canvas.ZoomFactor * (canvas.WidescreenSimulation ? 4f / 3 : 1);
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(x * zoomX), (int)Math.Round(y * canvas.ZoomFactor), 0);
			// Down and up at the same point make a click without any drag.
			Call(canvas, "OnMouseDown", e);
			Call(canvas, "OnMouseUp", e);
		}

		private static void PerformClick(MainForm form, string item)
		{
			Field<ToolStripItem>(form, item).PerformClick();
			Application.DoEvents();
		}

		private static OsdControl Control(SkinFileData page, int id)
		{
			// Video windows are left out. Single throws if two other controls share the ID.
			return page.Controls.Single(c => c.ControlID == id && !(c is OsdVideoWindow));
		}

		[Fact]
		public void ArrowKeysMoveTheClickedControlThatTheGridShows()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myhome.xml", out page))
			{
				OsdCanvas canvas = Field<OsdCanvas>(form, "OsdCanvas");
				OsdControl button = Control(page, 11);
				Click(canvas, 100, 180);
				Assert.Equal(new object[] { button }, Field<PropertyGrid>(form, "ObjectProperties").SelectedObjects);

				Call(canvas, "OnKeyDown", new KeyEventArgs(Keys.Right));
				Call(canvas, "OnKeyDown", new KeyEventArgs(Keys.Down | Keys.Shift));
				Assert.Equal(new Point(61, 170), button.Location);
				Assert.True(page.IsModified);
			}
		}

		[Fact]
		public void GridDescriptorSetsTheValueAndTranslationSwitchesTheNames()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myhome.xml", out page))
			{
				OsdLabel label = (OsdLabel)Control(page, 2);
				Click(Field<OsdCanvas>(form, "OsdCanvas"), 100, 60);
				PropertyGrid grid = Field<PropertyGrid>(form, "ObjectProperties");
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(grid.SelectedObject);

				// Setting the value through the descriptor takes the same path as an edit typed
				// into the grid.
				props["Text"].SetValue(label, "Neu");
				Assert.Equal("Neu", label.Text);
				Assert.True(page.IsModified);
				Assert.EndsWith(" *", Field<Dictionary<SkinFileData, TreeNode>>(form, "pageNodes")[page].Text);
				Assert.True(Field<ToolStripItem>(form, "FileSaveMenu").Enabled);

				// The test works from either starting state and switches back in finally, so other
				// tests see the setting unchanged.
				bool translated = OsdControl.TranslateProperties;
				string name = props["TextColor"].DisplayName;
				PerformClick(form, "ViewTranslatePropertiesMenu");
				try
				{
					Assert.Equal(translated ? "TextColor" : "Textfarbe", props["TextColor"].DisplayName);
					Assert.Equal(translated ? "Textfarbe" : "TextColor", name);
				}
				finally
				{
					PerformClick(form, "ViewTranslatePropertiesMenu");
				}
			}
		}

		/// <summary>
		/// Paints a control on a page-sized bitmap, on a thread of its own, so that a paint loop
		/// that never ends fails the test.
		/// </summary>
		internal static Bitmap Paint(OsdControl control)
		{
			Bitmap bitmap = new Bitmap(720, 576);
			Thread thread = new Thread(() =>
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					control.Paint(g);
			});
			thread.IsBackground = true;
			thread.Start();
			// A background thread cannot keep the test process alive if painting hangs past the 10
			// seconds.
			Assert.True(thread.Join(10000), control + " is still painting");
			return bitmap;
		}

		/// <summary>
		/// The pixels, every second one each way, that are not transparent in the rectangle.
		/// </summary>
		internal static List<int> Pixels(Bitmap bitmap, Rectangle r)
		{
			// Clipping first keeps GetPixel inside the bitmap.
			r.Intersect(new Rectangle(Point.Empty, bitmap.Size));
			List<int> pixels = new List<int>();
			// Samples go column by column, so lists compared with Equal must come from same-sized
			// rectangles. A 100 by 50 area gives up to 1250 values.
			for (int x = r.Left; x < r.Right; x += 2)
				for (int y = r.Top; y < r.Bottom; y += 2)
				{
					Color pixel = bitmap.GetPixel(x, y);
					if (pixel.A > 0)
						pixels.Add(pixel.ToArgb());
				}
			return pixels;
		}

		[Fact]
		public void EachToolAddsItsKindSelectedAndListed()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myvolume.xml", out page))
			{
				OsdCanvas canvas = Field<OsdCanvas>(form, "OsdCanvas");
				ToolStrip tools = Field<ToolStrip>(form, "ToolsToolbar");
				List<ToolStripItem> kinds = tools.Items.Cast<ToolStripItem>().Where(i => i.Name.EndsWith("Toolbutton") && i.Name != "PointToolbutton").ToList();
				// Every tool button except the pointer adds one control, so the page grows from 5
				// to 22.
				Assert.Equal(17, kinds.Count);
				foreach (ToolStripItem tool in kinds)
				{
					tool.PerformClick();
					Click(canvas, 300, 200);
					OsdControl added = page.Controls.Last();
					// A tool button named FooToolbutton must add a control of class OsdFoo.
					Assert.Equal("Osd" + tool.Name.Replace("Toolbutton", ""), added.GetType().Name);
					Assert.Equal(new[] { added }, canvas.SelectedOsdControls);
					Assert.Contains(added, canvas.OsdControls);
					Assert.Contains(Field<ListView>(form, "ObjectsList").Items.Cast<ListViewItem>(), i => i.Tag == added);
					// The new control is centred on the click, to within integer halving of its
					// size.
					Assert.Equal(new Point(300, 200), added.Location + new Size(added.Width / 2, added.Height / 2));
					Paint(added).Dispose();
				}
				Assert.Equal(5 + 17, page.Controls.Count);
			}
		}

		[Fact]
		public void DuplicateIsDrawnAndSelectedDeleteRemovesItSelectAllTakesEvery()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myhome.xml", out page))
			{
				OsdCanvas canvas = Field<OsdCanvas>(form, "OsdCanvas");
				OsdLabel label = (OsdLabel)Control(page, 2);
				Click(canvas, 100, 60);
				PerformClick(form, "EditDuplicateMenu");

				OsdLabel copy = (OsdLabel)page.Controls.Last();
				Assert.NotSame(label, copy);
				Assert.Equal(label.Text, copy.Text);
				Assert.Equal(new OsdColor(0xff123456), copy.ShadowColor);
				Assert.Contains(copy, canvas.OsdControls);
				Assert.Equal(new[] { copy }, canvas.SelectedOsdControls);

				PerformClick(form, "EditSelectAllMenu");
				// The 13 controls of the page plus the copy.
				Assert.Equal(14, canvas.SelectedOsdControls.Count);

				canvas.ResetSelection(new[] { copy });
				PerformClick(form, "EditDeleteMenu");
				Assert.DoesNotContain(copy, page.Controls);
				Assert.DoesNotContain(copy, canvas.OsdControls);
				Assert.Equal(13, page.Controls.Count);
			}
		}

		[Fact]
		public void OrderCommandsMoveTheSelectionInThePage()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myvolume.xml", out page))
			{
				OsdControl label = Control(page, 2);
				Click(Field<OsdCanvas>(form, "OsdCanvas"), 200, 470);
				// The label starts second of the page's 5 controls. To front makes it the last, at
				// index 4.
				Assert.Equal(1, page.Controls.IndexOf(label));

				PerformClick(form, "SelectionForwardMenu");
				Assert.Equal(2, page.Controls.IndexOf(label));
				PerformClick(form, "SelectionBackwardMenu");
				Assert.Equal(1, page.Controls.IndexOf(label));
				PerformClick(form, "SelectionToFrontMenu");
				Assert.Equal(4, page.Controls.IndexOf(label));
				PerformClick(form, "SelectionToBackMenu");
				Assert.Equal(0, page.Controls.IndexOf(label));
				Assert.Equal(new[] { "OsdLabel", "OsdImage", "OsdProgress", "OsdTickProgress", "OsdSlider" }, page.Controls.Select(c => c.GetType().Name).ToArray());
			}
		}

		[Fact]
		public void ObjectsListSortsByTypeAndIdAndItsCheckBoxHidesTheControl()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myhome.xml", out page))
			{
				ListView list = Field<ListView>(form, "ObjectsList");
				OsdCanvas canvas = Field<OsdCanvas>(form, "OsdCanvas");
				Func<IEnumerable<OsdControl>> listed = () => list.Items.Cast<ListViewItem>().Select(i => (OsdControl)i.Tag);

				PerformClick(form, "ObjectsByTypeToolbutton");
				Assert.Equal(listed().Select(c => c.GetType().Name).OrderBy(n => n, StringComparer.Ordinal), listed().Select(c => c.GetType().Name));
				PerformClick(form, "ObjectsByIDToolbutton");
				// IDs are sorted as numbers; as text, 10 would come before 2.
				Assert.Equal(new[] { 0, 1, 2, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 }, listed().Select(c => c.ControlID));

				OsdControl label = Control(page, 2);
				list.Items.Cast<ListViewItem>().Single(i => i.Tag == label).Checked = false;
				Application.DoEvents();
				Assert.DoesNotContain(label, canvas.OsdControls);
				// Unchecking removes the label from the canvas, leaving 12 of 13.
				Assert.Equal(12, canvas.OsdControls.Count);
			}
		}

		[Fact]
		public void ZoomMenusEndOnTheirSizeWithTheWidescreenStretchAndViewSettingsAreStored()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myhome.xml", out page))
			{
				OsdCanvas canvas = Field<OsdCanvas>(form, "OsdCanvas");
				Settings settings = Field<Settings>(form, "settings");
				Action<string> zoom = item =>
				{
					PerformClick(form, item);
					// The condition never holds, so this just pumps messages for 400 ms while the
					// zoom settles.
					LibraryTests.PumpUntil(() => false, 400);
				};

				canvas.ZoomFactor = 1.3f;
				zoom("ViewZoomOriginalMenu");
				Assert.Equal(1f, canvas.ZoomFactor);
				for (int i = 0; i < 5; i++)
					zoom("ViewZoomDecreaseMenu");
				// From 1, five steps down reach 0.5, which checks the half-size menu. Four more
				// reach 0.2, stored as 20 percent.
				Assert.Equal(0.5f, canvas.ZoomFactor);
				Assert.True(Field<ToolStripMenuItem>(form, "ViewZoomHalfMenu").Checked);
				for (int i = 0; i < 4; i++)
					zoom("ViewZoomDecreaseMenu");
				Assert.Equal(0.2f, canvas.ZoomFactor);
				Assert.Equal(20, settings.GetInt("view.zoom", 0));

				zoom("ViewZoomDoubleMenu");
				PerformClick(form, "ViewZoomWidescreenMenu");
				// The widescreen stretch widens only: 720 at zoom 2 times 4/3 is 1920, and at zoom
				// 1 it is 960, while the height stays 576.
				Assert.Equal(720 * 2 * 4 / 3, canvas.Width);
				zoom("ViewZoomOriginalMenu");
				Assert.Equal(720 * 4 / 3, canvas.Width);
				Assert.Equal(576, canvas.Height);

				PerformClick(form, "ViewBackgroundDarkMenu");
				Assert.Equal(1, settings.GetInt("canvas-background", 0));
				bool border = OsdControl.ShowBorder;
				PerformClick(form, "ViewBorderMenu");
				Assert.Equal(!border, settings.GetBool("label-border", border));
				Assert.Equal(!border, OsdControl.ShowBorder);
				// Switched back, so the static border setting does not carry into other tests.
				PerformClick(form, "ViewBorderMenu");
			}
		}

		/// <summary>
		/// Runs the action while a timer answers each message box with the given button and closes
		/// every other dialog; returns the message boxes' titles.
		/// </summary>
		internal static List<string> Answering(DialogResult answer, Action action)
		{
			Application.DoEvents();   // see LibraryTests.DelayedCallFiresOnceAfterSeveralResets
			List<string> titles = new List<string>();
			// A Windows Forms timer ticks on the UI thread, so it runs inside a modal dialog's
			// message loop while the action is blocked.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// Copied first, since closing a dialog changes OpenForms during the loop.
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
				{
					if (dialog.GetType().Name != "MessageBoxForm")
					{
						dialog.Close();
						continue;
					}
					titles.Add(dialog.Text);
					// Mono's message box buttons carry the names of the results
					dialog.Controls.OfType<Button>().First(b => b.Text == answer.ToString()).PerformClick();
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				// Disposing stops the timer even when the action throws.
				timer.Dispose();
			}
			return titles;
		}

		[Fact]
		public void UnsavedEditsAreOfferedForSavingBeforeTheTemplatesOrAnotherSkinOpen()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myhome.xml", out page))
			{
				TreeView tree = Field<TreeView>(form, "ProjectTree");
				TreeNode skinNode = tree.Nodes[0];
				Control(page, 2).Left = 70;
				tree.SelectedNode = skinNode;
				Application.DoEvents();

				// Cancel on the template page while the skin node is shown goes back to it
				TreeNode references = Field<Dictionary<SkinFileData, TreeNode>>(form, "pageNodes").Single(p => p.Key.IsReferences).Value;
				// Cancel keeps the edit unsaved and the selection on the skin node.
				Assert.Equal(new[] { "Speichern" }, Answering(DialogResult.Cancel, () => tree.SelectedNode = references));
				Assert.Same(skinNode, tree.SelectedNode);
				Assert.True(page.IsModified);

				// Opening another skin saves first when Yes is chosen
				Assert.Equal(new[] { "Speichern" }, Answering(DialogResult.Yes, () => PerformClick(form, "FileOpenMenu")));
				// Yes saved the page, so the moved label reached the file.
				Assert.False(page.IsModified);
				Assert.Contains("<x>70</x>", File.ReadAllText(Path.Combine(page.Directory, "myhome.xml")));
			}
		}

		[Fact]
		public void SkinTestSavesThePageAndStartsTheViewerThatTheRegistryNames()
		{
			// Under Mono the registry lives in files under this folder. Without it, the test would
			// write into the user's own registry.
			Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH")), "MONO_REGISTRY_PATH must point at a folder of the test run's own");
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string marker = Path.Combine(dir, "started");
			string viewer = Path.Combine(dir, "dvbviewer");
			// A shell script as the viewer, whose only effect is to create the marker file.
			File.WriteAllText(viewer, "#!/bin/sh\ntouch '" + marker + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();

			// The default value under this key is what GetDvbViewerPath returns, as the assertion
			// below checks.
			string key = @"Wow6432Node\CLSID\{D0B1ACAD-1190-4E6D-BD60-41DFA6A28E30}\LocalServer32";
			Registry.ClassesRoot.CreateSubKey(key).SetValue(null, viewer);
			try
			{
				SkinFileData page;
				using (MainForm form = OpenPage("myvolume.xml", out page))
				{
					Assert.Equal(viewer, Common.GetDvbViewerPath());
					Control(page, 2).Left = 190;
					PerformClick(form, "FileTestMenu");
					Assert.False(page.IsModified);
					Assert.Contains("<x>190</x>", File.ReadAllText(Path.Combine(page.Directory, "myvolume.xml")));
					LibraryTests.PumpUntil(() => File.Exists(marker), 10000);
					Assert.True(File.Exists(marker), "the viewer was not started");
				}
			}
			finally
			{
				// The whole class ID key is removed, even when the test fails.
				Registry.ClassesRoot.DeleteSubKeyTree(@"Wow6432Node\CLSID\{D0B1ACAD-1190-4E6D-BD60-41DFA6A28E30}");
			}
		}

		[Fact]
		public void VariablesWindowListsTheViewersVariablesAndResolvingShowsTheirValues()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myvolume.xml", out page))
			{
				PerformClick(form, "ViewVariablesMenu");
				VariablesForm variables = Field<VariablesForm>(form, "variablesForm");
				DataGridView grid = Field<DataGridView>(variables, "VariablesGrid");
				Assert.Equal(new[] { "#channel", "#time", "#title", "#volume" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
				Field<TextBox>(variables, "FilterText").Text = "TAGES";
				// The filter may apply only after a while, hence the polling. "TAGES" matches the
				// value "Tagesschau" regardless of case.
				LibraryTests.PumpUntil(() => grid.RowCount == 1, 2000);
				Assert.Equal("Tagesschau", grid.Rows[0].Cells[1].Value);
				PerformClick(form, "ViewVariablesMenu");
				// The menu toggles the window, and the second click closes and disposes it.
				Assert.True(variables.IsDisposed);

				OsdLabel label = (OsdLabel)Control(page, 2);
				label.Text = "Das Erste";
				// The plain text gives the reference pixels. With resolving on, "#channel" must
				// paint the same as the sample's value for it.
				List<int> expected = Pixels(Paint(label), label.Rectangle);
				label.Text = "#channel";
				Assert.NotEqual(expected, Pixels(Paint(label), label.Rectangle));
				PerformClick(form, "ViewResolveVariablesMenu");
				try
				{
					Assert.Equal(expected, Pixels(Paint(label), label.Rectangle));
				}
				finally
				{
					PerformClick(form, "ViewResolveVariablesMenu");
				}
			}
		}

		/// <summary>
		/// The X server's test extension, which sends input as a user's keyboard and mouse would.
		/// </summary>
		private static class XTest
		{
			/// <summary>
			/// These native X libraries mean the test needs a running X server.
			/// </summary>
			[DllImport("libX11.so.6")]
			public static extern IntPtr XOpenDisplay(IntPtr name);

			[DllImport("libX11.so.6")]
			public static extern int XCloseDisplay(IntPtr display);

			[DllImport("libX11.so.6")]
			public static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

			[DllImport("libXtst.so.6")]
			public static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool isPress, IntPtr delay);

			[DllImport("libXtst.so.6")]
			public static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool isPress, IntPtr delay);
		}

		/// <summary>
		/// Notes which window each message of one kind goes to.
		/// </summary>
		private class MessageRecorder : IMessageFilter
		{
			private readonly int msg;
			public readonly List<Message> Messages = new List<Message>();

			public MessageRecorder(int msg)
			{
				this.msg = msg;
			}

			public bool PreFilterMessage(ref Message m)
			{
				if (m.Msg == msg)
					Messages.Add(m);
				// Always false, so recording never stops a message.
				return false;
			}
		}

		private static bool IsWithin(IntPtr hwnd, Control parent)
		{
			// A window is within the parent when its control or any of that control's parents is
			// the parent.
			for (Control c = System.Windows.Forms.Control.FromHandle(hwnd); c != null; c = c.Parent)
				if (c == parent)
					return true;
			return false;
		}

		[Fact]
		public void CharacterTypedOnTheCanvasReachesTheGrid()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myhome.xml", out page))
			{
				OsdCanvas canvas = Field<OsdCanvas>(form, "OsdCanvas");
				PropertyGrid grid = Field<PropertyGrid>(form, "ObjectProperties");
				Click(canvas, 100, 60);
				Cursor.Position = canvas.PointToScreen(new Point(10, 10));
				canvas.Focus();
				// Pumps for 200 ms, so the focus change has arrived before the key is sent.
				LibraryTests.PumpUntil(() => false, 200);

				bool keyPressed = false;
				canvas.KeyPress += (s, e) => keyPressed = true;
				MessageRecorder chars = new MessageRecorder(0x0102);   // WM_CHAR
				Application.AddMessageFilter(chars);
				IntPtr display = XTest.XOpenDisplay(IntPtr.Zero);
				// For Latin-1 characters, the X keysym equals the character code.
				uint key = XTest.XKeysymToKeycode(display, new IntPtr('x'));
				try
				{
					// The user holds the key down while the canvas hands the character on
					XTest.XTestFakeKeyEvent(display, key, true, IntPtr.Zero);
					// Closing the display flushes the fake key press to the server.
					XTest.XCloseDisplay(display);
					LibraryTests.PumpUntil(() => keyPressed && chars.Messages.Any(m => IsWithin(m.HWnd, grid)), 3000);
				}
				finally
				{
					// The release goes out on a new connection, so the key never stays held down
					// after the test.
					display = XTest.XOpenDisplay(IntPtr.Zero);
					XTest.XTestFakeKeyEvent(display, key, false, IntPtr.Zero);
					XTest.XCloseDisplay(display);
					Application.RemoveMessageFilter(chars);
				}
				Assert.True(keyPressed, "the canvas got no key");
				Assert.Contains(chars.Messages, m => IsWithin(m.HWnd, grid) && (int)m.WParam == 'x');
			}
		}

		[Fact]
		public void WheelOverTheCanvasScrollsItWhileTheListHasTheFocus()
		{
			SkinFileData page;
			using (MainForm form = OpenPage("myhome.xml", out page))
			{
				OsdCanvas canvas = Field<OsdCanvas>(form, "OsdCanvas");
				ListView list = Field<ListView>(form, "ObjectsList");
				// At double zoom the canvas is larger than its parent, so there is room to scroll.
				PerformClick(form, "ViewZoomDoubleMenu");
				LibraryTests.PumpUntil(() => false, 400);
				Cursor.Position = canvas.Parent.PointToScreen(new Point(100, 100));
				list.Focus();
				LibraryTests.PumpUntil(() => false, 200);
				Assert.True(list.Focused);

				IntPtr display = XTest.XOpenDisplay(IntPtr.Zero);
				// X button 5 is one notch of the wheel downward; the press and release make one
				// notch.
				XTest.XTestFakeButtonEvent(display, 5, true, IntPtr.Zero);
				XTest.XTestFakeButtonEvent(display, 5, false, IntPtr.Zero);
				XTest.XCloseDisplay(display);
				// Scrolling down moves the canvas up within its parent, so its Top becomes
				// negative.
				LibraryTests.PumpUntil(() => canvas.Top < 0, 2000);
				Assert.True(canvas.Top < 0, "the canvas did not scroll");
			}
		}
	}
}
