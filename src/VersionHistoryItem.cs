using System;

namespace Syndication_Studio
{
	/// <summary>
	/// Serializeable version history item
	/// </summary>
	public class VersionHistoryItem
	{

		/// <summary>
		/// Subject
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("title")]
		public string Title;

		/// <summary>
		/// Version of the given subject
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("version")]
		public string Version;

		/// <summary>
		/// Date on which the version was released
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("releaseDate")]
		public DateTime ReleaseDate;

		/// <summary>
		/// List of changes, stored as an System.Collections.ArrayList of strings
		/// </summary>
		[System.Xml.Serialization.XmlArray("changes"), System.Xml.Serialization.XmlArrayItem("change", typeof(string))]
		public System.Collections.ArrayList Changes = new System.Collections.ArrayList();

		/// <summary>
		/// List of download files, stored as an System.Collections.ArrayList of
		/// DownloadFile items
		/// </summary>
		[System.Xml.Serialization.XmlArray("downloadFiles"), System.Xml.Serialization.XmlArrayItem("downloadFile", typeof(DownloadFile))]
		public System.Collections.ArrayList DownloadFiles = new System.Collections.ArrayList();
	}
}
