using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Unclassified
{
	/// <summary>
	/// Looks for a newer version of the program. The update description is an XML file:
	/// <code>&lt;update&gt;&lt;version&gt;1.2.0&lt;/version&gt;&lt;download&gt;URL&lt;/download&gt;&lt;/update&gt;</code>
	/// </summary>
	public static class UpdateCheck
	{
		/// <summary>
		/// Fetches the update description in the background and tells the user when it names a
		/// newer version than the running one. Any failure stays silent.
		/// </summary>
		public static void SilentCheck(string url)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			string productVersion = Application.ProductVersion;
			ThreadPool.QueueUserWorkItem(delegate
			{
				try
				{
					string download = GetNewerDownload(url, new Version(productVersion));
					if (download == null)
						return;
					SendOrPostCallback tell = delegate
					{
						MessageBox.Show("Eine neue Version ist verfügbar. Sie kann hier heruntergeladen werden:\n\n" + download,
							"Aktualisierung", MessageBoxButtons.OK, MessageBoxIcon.Information);
					};
					if (context != null)
						context.Post(tell, null);
					else
						tell(null);
				}
				catch
				{
				}
			});
		}

		/// <summary>
		/// Returns the download address of the update description at url when it names a newer
		/// version than currentVersion, else null.
		/// </summary>
		internal static string GetNewerDownload(string url, Version currentVersion)
		{
			WebRequest request = WebRequest.Create(url);
			request.Timeout = 10000;
			XmlDocument doc = new XmlDocument();
			using (WebResponse response = request.GetResponse())
			{
				doc.Load(response.GetResponseStream());
			}
			Version version = new Version(doc.DocumentElement["version"].InnerText.Trim());
			if (version <= currentVersion)
				return null;
			return doc.DocumentElement["download"].InnerText.Trim();
		}
	}
}
