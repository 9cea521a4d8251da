using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DvbViewerSkinner.Tests
{
	public class ProgramTests
	{
		[Fact]
		public void MainOpensTheMainWindow()
		{
			string title = null;
			EventHandler idle = null;
			idle = (s, e) =>
			{
				MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
				if (form != null && form.Visible)
				{
					Application.Idle -= idle;
					title = form.Text;
					form.Close();
				}
			};
			Thread thread = new Thread(() =>
			{
				Application.Idle += idle;
				typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(60000), "Application.Run did not end");
			Assert.StartsWith("Unclassified DvbViewerSkinner ", title);
		}
	}
}
