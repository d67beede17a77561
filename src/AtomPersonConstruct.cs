/*
 * Holds an Atom person construct (name, URL and e-mail, each a plain string) as a property-grid
 * object, used for both feed and entry authors. Clone copies three immutable strings, so the copy
 * shares nothing that can change.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Syndication_Studio
{
	[DefaultProperty("Name"), TypeConverter(typeof(AtomPersonConstructConverter))]
	public class AtomPersonConstruct // http://atompub.org/2004/04/02/draft-ietf-atompub-format-04.html#rfc.section.2.4
	{
		public string name;
		public string url;
		public string email;

		[Category("A. Required"), Description("This conveys a human-readable name for the person. It MAY be the name of a corporation or other entity no individual authors can be named. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
		public string Name {
			get { return name; }
			set { name = value; }
		}
		[Category("B. Optional"), Description("This conveys a URL associated with the person. This value MUST be a URI [RFC2396].")]
		public string URL {
			get { return url; }
			set { url = value; }
		}
		[Category("B. Optional"), Description("This conveys an e-mail address associated with the Person construct. This value MUST be an e-mail address [RFC2822].")]
		public string Email {
			get { return email; }
			set { email = value; }
		}
		
		public AtomPersonConstruct Clone () {
			return (AtomPersonConstruct) this.MemberwiseClone();
		}
	}
}
