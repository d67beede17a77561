using System;

namespace Syndication_Studio
{
	/// <summary>
	/// XML object containing updater information
	/// </summary>
	public class UpdateInfo
	{
		/// <summary>
		/// Application Name attribute of XML file
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("applicationName")]
		public string ApplicationName;
		/// <summary>
		/// Application Version attribute of XML file
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("applicationVersion")]
		public string ApplicationVersion;

		/// <summary>
		/// Download files relative to this base file.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("downloadBase")]
		public string DownloadBase;

		// Serializer Namespaces
		private System.Xml.Serialization.XmlSerializerNamespaces namespaces = new System.Xml.Serialization.XmlSerializerNamespaces();

		/// <summary>
		/// Version history items, stored as a System.Collections.ArrayList of VersionHistoryItem items
		/// </summary>
		[System.Xml.Serialization.XmlArray("versionHistory"), System.Xml.Serialization.XmlArrayItem("historyItem", typeof(VersionHistoryItem))]
		public System.Collections.ArrayList VersionHistory = new System.Collections.ArrayList();

		// Xml Serializer
		private static System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(UpdateInfo));

		public UpdateInfo()
		{
			// This uses the same empty-prefix mapping as Settings, so no xsi and xsd declarations
			// are written.
			namespaces.Add("","");
		}

		/// <summary>
		/// Save to file
		/// </summary>
		public void Save()
		{
			// This overwrites updateinfo.xml beside the executable, the same path the
			// parameterless Load reads.
			System.IO.FileStream stream = new System.IO.FileStream(new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath).DirectoryName + @"\updateinfo.xml", System.IO.FileMode.Create);

			serializer.Serialize(stream, this, this.namespaces);
			stream.Close();
		}

		/// <summary>
		/// Load UpdateInfo object from the default file
		/// </summary>
		/// <returns></returns>
		public static UpdateInfo Load()
		{
			return Load(new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath).DirectoryName + @"\updateinfo.xml");
		}

		/// <summary>
		/// Load UpdateInfo object from a particular file
		/// </summary>
		/// <param name="file">The file to load</param>
		/// <returns></returns>
		public static UpdateInfo Load(string file)
		{
			UpdateInfo info;
			System.Xml.XmlTextReader reader = null;
			// Any failure, whether a missing file, malformed XML or a different root element,
			// yields an empty UpdateInfo, so callers see no version history rather than an error.
			try
			{
				reader = new System.Xml.XmlTextReader(file);
				// A null resolver stops DTDs and external entities from being fetched while
				// reading.
				reader.XmlResolver = null;
				info = (UpdateInfo)serializer.Deserialize(reader);
			}
			catch 
			{
				info = new UpdateInfo();
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
			return info;
		}
	}
}
