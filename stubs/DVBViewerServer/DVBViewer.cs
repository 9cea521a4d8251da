// Stand-in for the DVBViewer COM server's type library (DVBViewerServer). The real viewer is a
// host program that is not to be had here; this plain replacement holds a few variables of its
// own, so that the editor's code that reads and resolves them can run.
using System;
using System.Collections.Generic;
using System.Text;

namespace DVBViewerServer
{
	/// <summary>
	/// The viewer's application object.
	/// </summary>
	public interface DVBViewer
	{
		IDataManager DataManager { get; }

		string GetTranslation(string text);

		void Quit();
	}

	/// <summary>
	/// Access to the viewer's variables.
	/// </summary>
	public interface IDataManager
	{
		/// <summary>
		/// The variable names, one a line.
		/// </summary>
		string Keys { get; }

		string this[string key] { get; }

		/// <summary>
		/// Replaces the variable names in a text with their values.
		/// </summary>
		string Parse(string text);
	}

	public class DVBViewerClass : DVBViewer
	{
		private readonly DataManagerClass dataManager = new DataManagerClass();

		public IDataManager DataManager
		{
			get { return dataManager; }
		}

		/// <summary>
		/// The stand-in has no translations; the text comes back as it is.
		/// </summary>
		public string GetTranslation(string text)
		{
			return text;
		}

		public void Quit()
		{
		}
	}

	public class DataManagerClass : IDataManager
	{
		private readonly Dictionary<string, string> values = new Dictionary<string, string>
		{
			{ "#channel", "Das Erste" },
			{ "#title", "Tagesschau" },
			{ "#time", "20:00" },
			{ "#volume", "75" }
		};

		public string Keys
		{
			get { return string.Join("\n", values.Keys); }
		}

		public string this[string key]
		{
			get
			{
				string value;
				return values.TryGetValue(key, out value) ? value : "";
			}
		}

		public string Parse(string text)
		{
			if (text == null)
				return null;
			StringBuilder sb = new StringBuilder(text);
			foreach (KeyValuePair<string, string> kv in values)
				sb.Replace(kv.Key, kv.Value);
			return sb.ToString();
		}
	}

	/// <summary>
	/// The stand-in viewer program that "Skin testen" starts.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			Console.WriteLine("DVBViewer (Platzhalter) gestartet: " + string.Join(" ", args));
		}
	}
}
