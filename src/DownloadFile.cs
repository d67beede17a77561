namespace Syndication_Studio
{
	/// <summary>
	/// Download file object with version and file information
	/// </summary>
	public class DownloadFile
	{
		/// <summary>
		/// File Name
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("fileName")]
		public string FileName;
		/// <summary>
		/// Description
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("description")]
		public string Description;
		/// <summary>
		/// File Size
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("fileSize")]
		public long FileSize;
	}
}
