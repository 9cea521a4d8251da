/*
 * Tests library helpers: settings persisted to a file, command-line options, a delayed call, an
 * animation, and an update check against a local HTTP server. Timer-driven helpers only run while
 * window messages are processed, so those tests wait with PumpUntil rather than sleeping.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Unclassified;
using Unclassified.UI;
using Xunit;

namespace DvbViewerSkinner.Tests
{
	public class LibraryTests
	{
		/// <summary>
		/// Pumps the message loop until the condition holds or the time is up.
		/// </summary>
		internal static void PumpUntil(Func<bool> condition, int milliseconds)
		{
			Stopwatch sw = Stopwatch.StartNew();
			// Returns once the condition holds or the time runs out, without failing, so callers
			// assert afterwards. With () => false it becomes a timed wait that keeps messages
			// flowing.
			while (!condition() && sw.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		[Fact]
		public void SettingsSurviveANewInstanceOnTheSameFile()
		{
			// Neither the GUID folder nor sub exists yet, so the settings file must still be
			// creatable there.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "sub", "settings.xml");
			Settings settings = new Settings(path);
			settings.Set("view.zoom", 150);
			settings.Set("label-border", true);
			// The second instance can only see what reached the file, so the first is disposed
			// before it is created.
			settings.Dispose();

			Settings again = new Settings(path);
			Assert.Equal(150, again.GetInt("view.zoom", 100));
			Assert.True(again.GetBool("label-border", false));
			Assert.Equal(7, again.GetInt("window.width", 7));
		}

		[Fact]
		public void CommandLineParserReadsShortAndLongFormsAndAMissingValue()
		{
			// In the second set an unknown -x comes before the long form, and the long form must
			// still map to the short name l.
			foreach (string[] args in new[] { new[] { "-l", "skin" }, new[] { "-x", "--load", "skin" } })
			{
				CommandLineParser parser = new CommandLineParser(args);
				parser.AddKnownOption("l", "load", true);
				Assert.True(parser.IsOptionSet("l"));
				Assert.Equal("skin", parser.GetOptionValue("l"));
			}

			// A value-taking option given last counts as set, with a null value.
			CommandLineParser missing = new CommandLineParser(new[] { "--load" });
			missing.AddKnownOption("l", "load", true);
			Assert.True(missing.IsOptionSet("load"));
			Assert.Null(missing.GetOptionValue("l"));

			CommandLineParser none = new CommandLineParser(new[] { "skin" });
			none.AddKnownOption("l", "load", true);
			Assert.False(none.IsOptionSet("l"));
		}

		[Fact]
		public void DelayedCallFiresOnceAfterSeveralResets()
		{
			// Under Mono a thread gets its message queue here; a timer started on a thread that
			// has none yet, after another thread ran a message loop, may never fire.
			Application.DoEvents();
			List<bool> calls = new List<bool>();
			// Each Reset restarts the 50 ms wait. Five resets 20 ms apart never leave it idle for
			// 50 ms, and the 300 ms pump that follows lets exactly one call through.
			DelayedCall<bool> dc = DelayedCall<bool>.Create(calls.Add, true, 50);
			for (int i = 0; i < 5; i++)
			{
				dc.Reset();
				PumpUntil(() => false, 20);
			}
			Assert.Empty(calls);
			PumpUntil(() => false, 300);
			Assert.Equal(new[] { true }, calls);
		}

		[Fact]
		public void AnimationEndsOnTheExactEndValue()
		{
			Application.DoEvents();   // see DelayedCallFiresOnceAfterSeveralResets
			List<int> values = new List<int>();
			bool finished = false;
			// The last value must be exactly 117, which is 150 plus -33, and no value may fall
			// outside 117 to 150.
			new Animation(AnimationTypes.Callback, null, -33, t => finished = true, 100, (t, v) => values.Add(v), 150);
			PumpUntil(() => finished, 5000);

			Assert.True(finished);
			Assert.Equal(117, values[values.Count - 1]);
			Assert.All(values, v => Assert.InRange(v, 117, 150));
		}

		[Fact]
		public void UpdateCheckNamesOnlyANewerVersion()
		{
			int port = 20000 + new Random().Next(20000);
			string url = "http://127.0.0.1:" + port + "/update.xml";
			using (HttpListener listener = new HttpListener())
			{
				listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
				listener.Start();
				Thread server = new Thread(() =>
				{
					try
					{
						// Answers every request with version 1.5.0. GetContext throws once the
						// listener stops, which ends the loop.
						while (true)
						{
							HttpListenerContext context = listener.GetContext();
							byte[] body = Encoding.UTF8.GetBytes("<update><version>1.5.0</version><download>http://127.0.0.1/setup.exe</download></update>");
							context.Response.OutputStream.Write(body, 0, body.Length);
							context.Response.Close();
						}
					}
					catch (HttpListenerException)
					{
					}
				});
				server.IsBackground = true;
				server.Start();

				// 1.4 is older than 1.5.0, so the link comes back. An equal version gives null.
				Assert.Equal("http://127.0.0.1/setup.exe", UpdateCheck.GetNewerDownload(url, new Version(1, 4)));
				Assert.Null(UpdateCheck.GetNewerDownload(url, new Version(1, 5, 0)));
				listener.Stop();
			}
			// With the listener stopped, the request fails and an exception is expected rather
			// than null.
			Assert.ThrowsAny<Exception>(() => UpdateCheck.GetNewerDownload(url, new Version(1, 4)));
		}
	}
}
