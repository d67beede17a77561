/*
 * Models an Atom link (relationship, target URI, title and advisory media type) as plain strings
 * edited in a property grid. The string conversion for Relationship comes from LinkRelValuesList.
 * The converter lists the four properties in a fixed order. All members are strings, so the
 * memberwise Clone yields a copy that shares nothing mutable.
 */
using System;
using System.ComponentModel;

namespace Syndication_Studio
{
	[DefaultProperty("Relationship"), TypeConverter(typeof(AtomLinkConstructConverter))]
	public class AtomLinkConstruct // http://atompub.org/2004_03_1_draft_ietf-atompub-format-03.html#rfc.section.2.1.1
	{
		public string rel;
		public string type, href, title;

		[Category("A. Required"), Description("This indicates the type of relationship that the link represents. This property's value MUST be one of the values enumerated in the Atom API specification. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
		[TypeConverter(typeof(LinkRelValuesList))]
		public string Relationship {
			get { return rel; }
			set { rel = value; }
		}
		[Category("A. Required"), Description("This contains the link's URI. This property value MUST be a URI [RFC2396]. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
		public string HRef {
			get { return href; }
			set { href = value; }
		}
		[Category("B. Optional"), Description("This conveys human-readable information about the link.")]
		public string Title {
			get { return title; }
			set { title = value; }
		}
		[Category("B. Optional"), Description("This indicates an advisory media type; it MAY be used as a hint to determine the type of the representation which should be returned when the URI in the HRef property value is dereferenced. Note that the type attribute does not override the actual media type returned with the representation. The property value MUST be a registered media type [RFC2045]. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
		public string Type {
			get { return type; }
			set { type = value; }
		}
		public AtomLinkConstruct Clone() {
			return (AtomLinkConstruct) this.MemberwiseClone();
		}
	}

	public class AtomLinkConstructConverter : ExpandableObjectConverter {
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(value, attributes);

			// Names not in this list would follow alphabetically; the trailing comma adds no
			// entry.
			return collection.Sort(new string[] {"Relationship", "HRef", "Title", "Type",});
		}
	}
}
