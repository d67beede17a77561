namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;

	/// <summary>
	/// This is the class for a RSS 1.0 item object.
	/// </summary>
	/// <remarks>
	/// Besides the RSS 1.0 core elements, the item holds the
	/// Dublin Core elements (dc:).  The description is written
	/// out as content:encoded, so it may hold HTML.  The date is
	/// kept as a W3C date string, the language as an index into
	/// SpecNSLangTags.
	/// </remarks>
	[ TypeConverter(typeof(RSS1ItemConverter)), DefaultProperty("Title") ]
	public class RSS1Item {

		/// <summary>
		/// The URI that identifies the item (rdf:about).
		/// </summary>
		/// <remarks>
		/// required, normally the same as link.
		/// </remarks>
		public string about;

		/// <summary>
		/// Title of the item.
		/// </summary>
		/// <remarks>
		/// 100 character suggested maximum, plain text, required.
		/// </remarks>
		public string title;

		/// <summary>
		/// Link of the item.
		/// </summary>
		/// <remarks>
		/// 500 character suggested maximum, required.
		/// </remarks>
		public string link;

		/// <summary>
		/// Description of the item.
		/// </summary>
		/// <remarks>
		/// Required for this profile.
		/// </remarks>
		public string description = "";

		// The Dublin Core elements (dc:) are all optional.
		public string creator;
		public string subject;
		public string publisher;
		public string contributor;

		/// <summary>
		/// The date of the item.
		/// </summary>
		/// <remarks>
		/// optional.
		/// W3C date and time format.
		/// </remarks>
		public string date;

		public string type;
		public string format;
		public string identifier;
		public string source;

		/// <summary>
		/// The item's language.
		/// </summary>
		/// <remarks>
		/// optional.
		/// index into SpecNSLangTags, 0 is none.
		/// </remarks>
		public int language = 0;

		public string relation;
		public string coverage;
		public string rights;


		#region Public Properties.

		[ Category("A. Required"), Description("This is the URI that identifies the entry or item, normally the same as its Link. Although you may leave this unspecified, the documentation for RSS 1 requires it."), DefaultValue(null) ]
		public string About {
			get { return about; }
			set { about = value; }
		}


		[ Category("A. Required"), Description("This is the entry or item's title."), DefaultValue(null) ]
		public string Title {
			get { return title; }
			set { title = value; }
		}


		[ Category("A. Required"), Description("This is the entry or item's URL."), DefaultValue(null) ]
		public string Link {
			get { return link; }
			set { link = value; }
		}


		/// <summary>
		/// DefaultValue("") matches the field's initial "", so a new item's empty description shows
		/// as default.
		/// </summary>
		[ Category("A. Required"), Description("This is a brief description or the content of the entry or item. It may contain HTML."), Editor(typeof(MarkupEditor), typeof(UITypeEditor)), TypeConverter(typeof(MarkupConverter)), DefaultValue("") ]
		public string Description {
			get { return description; }
			set { description = value; }
		}


		[ Category("B. Optional"), Description("This is the person or organization primarily responsible for the content of the entry or item (Dublin Core creator)."), DefaultValue(null) ]
		public string Creator {
			get { return creator; }
			set { creator = value; }
		}


		[ Category("B. Optional"), Description("This is the topic of the entry or item, usually keywords or a classification (Dublin Core subject)."), DefaultValue(null) ]
		public string Subject {
			get { return subject; }
			set { subject = value; }
		}


		[ Category("B. Optional"), Description("This is the person or organization responsible for making the entry or item available (Dublin Core publisher)."), DefaultValue(null) ]
		public string Publisher {
			get { return publisher; }
			set { publisher = value; }
		}


		[ Category("B. Optional"), Description("This is a person or organization that contributed to the content of the entry or item (Dublin Core contributor)."), DefaultValue(null) ]
		public string Contributor {
			get { return contributor; }
			set { contributor = value; }
		}


		[ Category("B. Optional"), Description("This indicates when the entry or item was published or last changed (Dublin Core date)."), DefaultValue(null) ]
		public DateTime Date {
			// The stored date text is in W3C form, and the DateTime is produced from it on each
			// read; every assignment rewrites it in W3C form.
			get { return SpecW3CDateTime.GetDateTime(date); }
			set { date = SpecW3CDateTime.GetString(value); }
		}


		[ Category("B. Optional"), Description("This is the nature or genre of the content, for example Text (Dublin Core type)."), DefaultValue(null) ]
		public string Type {
			get { return type; }
			set { type = value; }
		}


		[ Category("B. Optional"), Description("This is the digital form of the content, usually a MIME type such as text/html (Dublin Core format)."), DefaultValue(null) ]
		public string Format {
			get { return format; }
			set { format = value; }
		}


		[ Category("B. Optional"), Description("This is an unambiguous reference to the entry or item, such as a URL (Dublin Core identifier)."), DefaultValue(null) ]
		public string Identifier {
			get { return identifier; }
			set { identifier = value; }
		}


		[ Category("B. Optional"), Description("This is a reference to a resource the entry or item is derived from, such as the feed or channel it came from (Dublin Core source)."), DefaultValue(null) ]
		public string Source {
			get { return source; }
			set { source = value; }
		}


		[ Category("B. Optional"), Description("This is the language the entry or item is written in (Dublin Core language)."), TypeConverter(typeof(LanguageNamesList)), DefaultValue("None Specified") ]
		public string Language {
			get { return SpecNSLangTags.names[language]; }
			set { language = SpecNSLangTags.GetIDFromName(value); }
		}


		[ Category("B. Optional"), Description("This is a reference to a related resource (Dublin Core relation)."), DefaultValue(null) ]
		public string Relation {
			get { return relation; }
			set { relation = value; }
		}


		[ Category("B. Optional"), Description("This is the extent or scope of the content, such as a place, a period of time or a jurisdiction (Dublin Core coverage)."), DefaultValue(null) ]
		public string Coverage {
			get { return coverage; }
			set { coverage = value; }
		}


		[ Category("B. Optional"), Description("This is a statement about the rights held in and over the content of the entry or item, such as a copyright notice (Dublin Core rights)."), DefaultValue(null) ]
		public string Rights {
			get { return rights; }
			set { rights = value; }
		}

		#endregion

		/// <summary>
		/// Clone an RSS1Item.
		/// </summary>
		/// <returns>
		/// Returns a cloned copy of the RSS1Item.
		/// </returns>
		public RSS1Item Clone() {
			// Every field is a string or the language index, so the shallow copy shares nothing
			// that can change.
			return (RSS1Item) MemberwiseClone();
		}

	}


	/// <summary>
	/// This type converter shows the sub items of the item
	/// in a fixed order.
	/// </summary>
	public class RSS1ItemConverter : ExpandableObjectConverter {

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			return pdc.Sort(new string[] { "About", "Title", "Link", "Description", "Creator", "Subject", "Publisher", "Contributor", "Date", "Type", "Format", "Identifier", "Source", "Language", "Relation", "Coverage", "Rights" });
		}

	}
}
