/*
 * Models one Atom entry for editing in a property grid. Title and summary are text constructs, the
 * author is a person construct, and link, id and the three dates are plain strings. The dates are
 * stored as strings and converted to and from DateTime through SpecW3CDateTime each time a date
 * property is read or written. Clone returns a copy whose nested constructs are separate objects.
 * The converter fixes the order in which the properties are listed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace Syndication_Studio
{
	[DefaultProperty("Title"),TypeConverter(typeof(AtomEntryConverter))]
	public class AtomEntry	// http://atompub.org/2004/04/02/draft-ietf-atompub-format-04.html#rfc.section.2.3
	{
		/// <summary>
		/// The nested constructs start as empty objects, so the grid has an object to expand and
		/// edit from the first display.
		/// </summary>
		public AtomContentConstruct title = new AtomContentConstruct();
		public string link;
		/// <summary>
		/// The date fields keep the text form, and the Date properties below parse it on every
		/// read.
		/// </summary>
		public string modified;
		public string issued;
		public string created;
		public AtomPersonConstruct author = new AtomPersonConstruct();
		public string id;
		public AtomContentConstruct summary = new AtomContentConstruct();

		[Category("A. Required"), Description("This conveys a human-readable title for the entry. If an entry describes a Web resource, its content SHOULD be the same as that resource's title. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
		[EditorAttribute(typeof(MarkupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public AtomContentConstruct Title {
			get { return title; }
			set { title = value; }
		}
		[Category("A. Required"), Description("This conveys a URL for the HTML rendering of the entry. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
		public string Link {
			get { return link; }
			set { link = value; }
		}
		[Category("A. Required"), Description("This indicates the time that the entry was last modified. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
 		[DefaultValue(null)]
		public DateTime DateModified {
			get { return SpecW3CDateTime.GetDateTime(modified); }
			set { modified = SpecW3CDateTime.GetString(value, true); }
		}
		[Category("A. Required"), Description("This indicates the time that the entry was issued. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
		[DefaultValue(null)]
		public DateTime DateIssued {
			// Unlike the other two dates, issued goes through the overloads that take extra flags.
			// A change to how this date is stored belongs in these two calls.
			get { return SpecW3CDateTime.GetDateTime(issued, true); }
			set { issued = SpecW3CDateTime.GetString(value, true, true); }
		}
		
		[Category("B. Optional"), Description("This indicates the default author of the entry. This property is REQUIRED by the Atom Documentation UNLESS the Atom feed itself contains an Author property value.")]
		public AtomPersonConstruct Author {
			get { return author; }
			set { author = value; }
		}
		[Category("B. Optional"), Description("This conveys a permanent, globally unique identifier for the entry. It MUST NOT change over time, even if other representations of the entry (such as a web representation pointed to by the entry's Link property) are relocated. If the same entry is syndicated in two Atom feeds published by the same entity, the entry's ID Property MUST be the same in both feeds.")]
		public string ID {
			get { return id; }
			set { id = value; }
		}
		[Category("B. Optional"), Description("This indicates the time that the entry was created.")]
		[DefaultValue(null)]
		public DateTime DateCreated {
			get { return SpecW3CDateTime.GetDateTime(created); }
			set { created = SpecW3CDateTime.GetString(value, true); }
		}

		[Category("B. Optional"), Description("This conveys a short summary, abstract or excerpt of the entry.")]
		[EditorAttribute(typeof(MarkupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public AtomContentConstruct Summary {
			get { return summary; }
			set { summary = value; }
		}
		
		public AtomEntry Clone () {
			// MemberwiseClone copies the strings, which are immutable, but shares the nested
			// objects. Those objects are replaced below, so editing the clone's title, author or
			// summary leaves the original alone.
			AtomEntry clone = (AtomEntry) this.MemberwiseClone();

			clone.title = title.Clone();
			clone.author = author.Clone();
			clone.summary = summary.Clone();

			return clone;

		}
	}

	public class AtomEntryConverter : ExpandableObjectConverter {
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(value, attributes);

			// This fixes the grid order to match the required-then-optional layout of the
			// categories.
			return collection.Sort(new string[] {"Title", "Link", "DateModified", "DateIssued", "Author", "ID", "DateCreated", "Summary"});
		}
	}
}
