using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DVBViewerServer;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Stellt die Verbindung zum DVBViewer-OCX dar.
	/// </summary>
	public class DvbViewerConnection
	{
		/// <summary>
		/// Created on first access to Instance and discarded by Close, so the next access connects
		/// anew.
		/// </summary>
		private static DvbViewerConnection instance;
		/// <summary>
		/// True when a viewer was already running before this connection. Close quits the viewer
		/// only when this class started it.
		/// </summary>
		private bool wasActive = false;
		private DVBViewer dv;

		/// <summary>
		/// Greift auf die einzige Instanz der DvbViewerConnection-Klasse zu.
		/// </summary>
		public static DvbViewerConnection Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new DvbViewerConnection();
				}

				return instance;
			}
		}

		/// <summary>
		/// Schließt die Verbindung zum DVBViewer.
		/// </summary>
		public static void Close()
		{
			if (instance != null)
			{
				try
				{
					if ((instance.dv != null) && (instance.wasActive == false))
					{
						instance.dv.Quit();
					}
				}
				catch {}

				// Reset even when Quit fails, so Instance builds a new connection afterwards.
				instance = null;
			}
		}

		/// <summary>
		/// Initialisiert die Verbindung.
		/// </summary>
		private DvbViewerConnection()
		{
			try
			{
				// This must run before GetDvbViewerObject, because that call may start a viewer,
				// which would then count as already running. Any failure leaves dv null, and the
				// data methods then return null.
				this.wasActive = IsDvbViewerActive();
				this.dv = GetDvbViewerObject();
			}
			catch
			{
				this.dv = null;
			}
		}

		/// <summary>
		/// Gibt alle verfügbaren Datenbankfelder als Text zurück.
		/// </summary>
		/// <returns>Die Datenbankfelder.</returns>
		public Dictionary<string, string> GetData()
		{
			return GetData(null);
		}

		/// <summary>
		/// Gibt die verfügbaren Datenbankfelder als Text zurück, die den angegebenen Filtertext enthalten.
		/// </summary>
		/// <param name="filter">Der Text, der zum Filtern verwendet werden soll.</param>
		/// <returns>Die Datenbankfelder.</returns>
		public Dictionary<string, string> GetData(string filter)
		{
			if (this.dv == null)
			{
				return null;
			}

			try
			{
				Dictionary<string, string> resultList = new Dictionary<string, string>();

				// Keys arrive as one newline-separated string. Trim also removes a trailing
				// carriage return, and blank entries are skipped.
				foreach (string key in this.dv.DataManager.Keys.Split('\n'))
				{
					string s = key.Trim();
					if (!string.IsNullOrEmpty(s))
					{
						string value = this.dv.DataManager[s];

						// The filter matches key or value, ignoring case. A null or empty filter
						// keeps every field.
						if (string.IsNullOrEmpty(filter) || s.ToLower().Contains(filter.ToLower()) || (value != null && value.ToLower().Contains(filter.ToLower())))
						{
							// A duplicate key makes Add throw, and the general catch then returns
							// null for the whole list.
							resultList.Add(s, value);
						}
					}
				}

				return resultList;
			}
			catch (COMException ex)
			{
				// Close clears the singleton, so the next Instance access reconnects.
				if (ex.ErrorCode == -2147417848)
				{
					// Wird in einer Zeile gemeldet, wenn der DVBViewer beendet wurde: The object invoked has disconnected from its clients
					Close();
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Gibt ein Datenbankfeld als Text zurück.
		/// </summary>
		/// <param name="key">Der Name des gewünschen Datenbankfelds.</param>
		/// <returns>Der Inhalt des Datenbankfelds.</returns>
		public string GetDataValue(string key)
		{
			if (this.dv == null)
			{
				return null;
			}

			try
			{
				return this.dv.DataManager[key];
			}
			catch (COMException ex)
			{
				if (ex.ErrorCode == -2147417848)
				{
					// Wird in einer Zeile gemeldet, wenn der DVBViewer beendet wurde: The object invoked has disconnected from its clients
					Close();
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Löst bekannte Variablen im angegebenen Text auf.
		/// </summary>
		/// <param name="text">Die aufzulösende Zeichenkette.</param>
		/// <returns>Der neu zusammengesetzte Text.</returns>
		public string ResolveVariables(string text)
		{
			try
			{
				// There is no null check on dv here. When dv is null, the exception is caught and
				// the text comes back unchanged.
				return this.dv.GetTranslation(this.dv.DataManager.Parse(text));
			}
			catch (COMException ex)
			{
				if (ex.ErrorCode == -2147417848)
				{
					// Wird in einer Zeile gemeldet, wenn der DVBViewer beendet wurde: The object invoked has disconnected from its clients
					Close();
				}
				return text;
			}
			catch
			{
				return text;
			}
		}

		/// <summary>
		/// Prüft, ob bereits eine Instanz des DVBViewers geöffnet ist.
		/// </summary>
		/// <returns>True, wenn der DVBViewer geöffnet ist.</returns>
		private bool IsDvbViewerActive()
		{
			try
			{
				// Any COMException, or Mono's NotImplementedException, counts as not running. Other
				// exceptions reach the constructor's catch.
				Marshal.GetActiveObject("DVBViewerServer.DVBViewer");
				return true;
			}
			catch (COMException ex)
			{
				if (ex.ErrorCode == -2147221021)
				{
					// Operation unavailable = Objekt existiert nicht
					return false;
				}
				else
				{
					return false;
				}
			}
			catch (NotImplementedException)
			{
				// Mono has no COM and throws this instead of a COMException.
				return false;
			}
		}

		/// <summary>
		/// Greift auf die aktuelle DVBViewer-Instanz zu.
		/// </summary>
		/// <returns>Der DVBViewer.</returns>
		private DVBViewer GetDvbViewerObject()
		{
			try
			{
				// Attaches to a running viewer; otherwise a new one is created. Null is returned
				// if creation fails too.
				object o = Marshal.GetActiveObject("DVBViewerServer.DVBViewer");
				return (DVBViewer)o;
			}
			catch (COMException ex)
			{
				try
				{
					if (ex.ErrorCode == -2147221021)
					{
						// Operation unavailable = Objekt existiert nicht
						return new DVBViewerClass();
					}
					else
					{
						return new DVBViewerClass();
					}
				}
				catch (COMException)
				{
					return null;
				}
			}
			catch (NotImplementedException)
			{
				// Mono has no COM and throws this instead of a COMException.
				return new DVBViewerClass();
			}
		}
	}
}
