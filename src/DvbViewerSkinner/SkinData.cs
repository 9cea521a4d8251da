using System;
using System.ComponentModel;
using System.Drawing;


namespace DvbViewerSkinner
{
	/// <summary>
	/// Informationen zu einem Skin.
	/// </summary>
	[DefaultProperty("Name")]
	public class SkinData : GlobalizedObject
	{
		/// <summary>
		/// Path is set only by the constructor and has no setter, so it never raises
		/// PropertyChanged.
		/// </summary>
		private string path;
		/// <summary>
		/// Size stays 0 x 0 and the strings stay null until they are set or loaded.
		/// </summary>
		private Size size;
		private string author;
		private string copyright;
		private string format;
		private string previewImage;
		private string name;
		private string version;

		/// <summary>
		/// Tritt ein, wenn sich ein Eigenschaftswert ändert.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Ruft das Pfad der gespeicherten Skin-Dateien ab.
		/// </summary>
		[Category("Skin-Informationen")]
		[Description("Der Pfad der gespeicherten Skin-Dateien.")]
		[DisplayName("Pfad")]
		public string Path
		{
			get { return path; }
		}


		/// <summary>
		/// Ruft die Größe des Skins in Pixeln ab oder legt sie fest.
		/// </summary>
		[Category("Skin-Informationen")]
		[Description("Die Größe des Skins in Pixeln.")]
		[DisplayName("Größe")]
		public Size Size
		{
			get { return size; }
			set
			{
				size = value;
				// PropertyChanged is raised on every assignment, even when the value is unchanged.
				// The other setters do the same.
				OnPropertyChanged("Size");
			}
		}


		/// <summary>
		/// Ruft den Autor des Skins ab oder legt diesen fest.
		/// </summary>
		[Category("Skin-Informationen")]
		[Description("Der Autor des Skins.")]
		[DisplayName("Autor")]
		public string Author
		{
			get { return author; }
			set
			{
				author = value;
				OnPropertyChanged("Author");
			}
		}


		/// <summary>
		/// Ruft die Copyright-Angaben ab oder legt diese fest.
		/// </summary>
		[Category("Skin-Informationen")]
		[Description("Copyright-Angaben.")]
		[DisplayName("Copyright")]
		public string Copyright
		{
			get { return copyright; }
			set
			{
				copyright = value;
				OnPropertyChanged("Copyright");
			}
		}


		/// <summary>
		/// Ruft die Bezeichnung des Größenformats des Skins ab oder legt diese fest.
		/// </summary>
		[Category("Skin-Informationen")]
		[Description("Die Bezeichnung des Größenformats des Skins.")]
		[DisplayName("Format")]
		public string Format
		{
			get { return format; }
			set
			{
				format = value;
				OnPropertyChanged("Format");
			}
		}


		/// <summary>
		/// Ruft den Dateinamen des Vorschaubilds ab oder legt diesen fest.
		/// </summary>
		[Category("Skin-Informationen")]
		[Description("Der Dateiname des Vorschaubilds, das bei der Skin-Auswahl angezeigt wird.")]
		[DisplayName("Vorschaubild")]
		public string PreviewImage
		{
			get { return previewImage; }
			set
			{
				previewImage = value;
				OnPropertyChanged("PreviewImage");
			}
		}


		/// <summary>
		/// Ruft die Bezeichnung des Skins ab oder legt diese fest.
		/// </summary>
		[Category("Skin-Informationen")]
		[Description("Die Bezeichnung des Skins.")]
		[DisplayName("Name")]
		public string Name
		{
			get { return name; }
			set
			{
				name = value;
				OnPropertyChanged("Name");
			}
		}


		/// <summary>
		/// Ruft die Versionsnummer des Skins ab oder legt diese fest.
		/// </summary>
		[Category("Skin-Informationen")]
		[Description("Die Versionsnummer des Skins.")]
		[DisplayName("Version")]
		public string Version
		{
			get { return version; }
			set
			{
				version = value;
				OnPropertyChanged("Version");
			}
		}


		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="SkinData"/>-Klasse.
		/// </summary>
		/// <param name="path">Der Pfad des Skins.</param>
		public SkinData(string path)
		{
			// The path is stored as given, without any check.
			this.path = path;
		}


		/// <summary>
		/// Löst das <see cref="PropertyChanged"/>-Ereignis aus.
		/// </summary>
		/// <param name="propertyName">Die Eigenschaftsbezeichnung.</param>
		protected void OnPropertyChanged(string propertyName)
		{
			// Without subscribers the event is not raised.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
