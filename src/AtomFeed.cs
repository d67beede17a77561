using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	[DefaultProperty("Title"), TypeConverter(typeof(AtomFeedConverter))]
	public class AtomFeed // http://atompub.org/2004/04/02/draft-ietf-atompub-format-04.html#rfc.section.2.1
	{
		public AtomContentConstruct title = new AtomContentConstruct();
		public string link;
		/// <summary>
		/// The date is stored as text, and DateModified converts it through SpecW3CDateTime on each
		/// read and write.
		/// </summary>
		public string modified;
		/// <summary>
		/// This is a position in SpecNSLangTags.names rather than a tag; the default 0 selects the
		/// first entry of that table.
		/// </summary>
		public int language;
		public AtomPersonConstruct author = new AtomPersonConstruct();
		public AtomContentConstruct tagline = new AtomContentConstruct();
		public string id;
		public AtomContentConstruct copyright = new AtomContentConstruct();
		public AtomContentConstruct info = new AtomContentConstruct();

		[Category("A. Required"), Description("This conveys a human-readable title for the feed. If the feed describes a Web resource, its content SHOULD be the same as that resource's title. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
		[EditorAttribute(typeof(MarkupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public AtomContentConstruct Title {
			get { return title; }
			set { title = value; }
		}
		[Category("A. Required"), Description("This conveys a URL for the HTML rendering of the feed. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
		public string Link {
			get { return link; }
			set { link = value; }
		}
		[Category("A. Required"), Description("This indicates the time when the state of the feed was last modified, including any changes to entries therein. Although Syndication Studio will allow you to leave this unspecified, the documentation for Atom requires it.")]
		[DefaultValue(null)]
		public DateTime DateModified {
			get { return SpecW3CDateTime.GetDateTime(modified); }
			// The feed date uses the single-argument overload, while the entry's dates pass flags.
			set { modified = SpecW3CDateTime.GetString(value); }
		}

		[Category("B. Recommended"), Description("This indicates the default natural language of the feed. Although Syndication Studio will allow you to use any value for this property, the documentation for Atom requires it to be empty or a registered language.")]
		[TypeConverter(typeof(LanguageNamesList))]
		[DefaultValue("None Specified")]
		public string Language {
			// The getter indexes the name table directly, so language must stay within its bounds.
			// The setter maps a shown name back to its position.
			get { return SpecNSLangTags.names[language]; }
			set { language = SpecNSLangTags.GetIDFromName(value); }
		}
		[Category("C. Optional"), Description("This indicates the default author of the feed. This property is REQUIRED by the Atom Documentation UNLESS all of the entries within this feed contain an Author property value.")]
		public AtomPersonConstruct Author {
			get { return author; }
			set { author = value; }
		}
		[Category("C. Optional"), Description("This conveys a human-readable description or tagline for the feed.")]
		[EditorAttribute(typeof(MarkupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public AtomContentConstruct Tagline {
			get { return tagline; }
			set { tagline = value; }
		}
		[Category("C. Optional"), Description("This conveys a permanent, globally unique identifier for the feed. It MUST NOT change over time, even if the feed is relocated. The content of this property, when present, MUST be a URI.")]
		public string ID {
			get { return id; }
			set { id = value; }
		}
		[Category("C. Optional"), Description("This conveys a human-readable copyright statement for the feed. This property SHOULD NOT be used to convey machine-readable licensing information.")]
		[EditorAttribute(typeof(MarkupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public AtomContentConstruct Copyright {
			get { return copyright; }
			set { copyright = value; }
		}
		[Category("C. Optional"), Description("This conveys a human-readable explanation of the feed format itself. This property SHOULD NOT considered meaningful by processors; it is a convenience to publishers in certain situations.")]
		[EditorAttribute(typeof(MarkupEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public AtomContentConstruct Info {
			get { return info; }
			set { info = value; }
		}

		public AtomFeed Clone () {
			// Each of the five nested constructs is replaced with its own copy. The remaining
			// fields are strings or an int, so the memberwise copy already separates them.
			AtomFeed clone = (AtomFeed) this.MemberwiseClone();

			clone.title = title.Clone();
			clone.author = author.Clone();
			clone.tagline = tagline.Clone();
			clone.copyright = copyright.Clone();
			clone.info = info.Clone();

			return clone;
		}
	}

	public class AtomFeedConverter : ExpandableObjectConverter {
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(value, attributes);

			// The listed names come first in this order; any other properties follow
			// alphabetically.
			return collection.Sort(new string[] {"Title", "Link", "DateModified", "Language", "Author", "Tagline", "ID", "Copyright", "Info"});
		}
	}
}
