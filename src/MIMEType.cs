/*
 * Maps a MIMEType XML element's Extension and Name attributes to fields.
 */
using System.Xml.Serialization;

namespace Syndication_Studio {
	[XmlType("MIMEType")]
	public class MimeType {
		[XmlAttribute("Extension")] public string Extension;
		[XmlAttribute("Name")] public string Name;
	}
}
