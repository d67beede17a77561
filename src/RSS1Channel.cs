namespace Syndication_Studio {
	using System;
	using System.ComponentModel;

	/// <summary>
	/// This is the class for a RSS 1.0 channel.
	/// </summary>
	/// <remarks>
	/// Besides the RSS 1.0 core elements, the channel holds the
	/// Dublin Core elements (dc:) and the syndication module
	/// elements (sy:).  The date is kept as a W3C date string,
	/// the language as an index into SpecNSLangTags.
	/// </remarks>
	[ TypeConverter(typeof(RSS1ChannelConverter)), DefaultProperty("Title") ]
	public class RSS1Channel {

		/// <summary>
		/// The URI that identifies the channel (rdf:about).
		/// </summary>
		/// <remarks>
		/// required, normally the URL of the RSS file.
		/// </remarks>
		public string about;

		/// <summary>
		/// The title of the channel.
		/// </summary>
		/// <remarks>
		/// 40 character suggested maximum, plain text, required.
		/// </remarks>
		public string title;

		/// <summary>
		/// The link to the channel.
		/// </summary>
		/// <remarks>
		/// 500 character suggested maximum, required.
		/// </remarks>
		public string link;

		/// <summary>
		/// The description of the channel.
		/// </summary>
		/// <remarks>
		/// 500 character suggested maximum, plain text, required.
		/// </remarks>
		public string description;

		// The Dublin Core elements (dc:) are all optional.
		public string creator;
		public string subject;
		public string publisher;
		public string contributor;

		/// <summary>
		/// The date of the channel.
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
		/// The channel's language.
		/// </summary>
		/// <remarks>
		/// optional.
		/// index into SpecNSLangTags, 0 is none.
		/// </remarks>
		public int language = 0;

		public string relation;
		public string coverage;
		public string rights;

		// The syndication module elements (sy:) are optional.
		public string updatePeriod;
		public string updateFrequency;
		public string updateBase;

		/// <summary>
		/// The channel's image.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public RSS1Image image = new RSS1Image();

		/// <summary>
		/// The channel's text input properties.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public RSS1TextInput textinput = new RSS1TextInput();




		#region Public Properties.


		[ Category("A. Required"), Description("This is the URI that identifies the feed or channel, normally the URL of the RSS file itself. Although you may leave this unspecified, the documentation for RSS 1 requires it."), DefaultValue(null) ]
		public string About {
			get { return about; }
			set { about = value; }
		}


		[ Category("A. Required"), Description("This is the name of the feed or channel. It's how people refer to your service. Although you may leave this unspecified, the documentation for RSS 1 requires it."), DefaultValue(null) ]
		public string Title {
			get { return title; }
			set { title = value; }
		}


		[ Category("A. Required"), Description("This is the URL to the HTML website corresponding to the feed or channel. Although you may leave this unspecified, the documentation for RSS 1 requires it."), DefaultValue(null) ]
		public string Link {
			get { return link; }
			set { link = value; }
		}


		[ Category("A. Required"), Description("This is a brief description of the content, function and source of the feed or channel. Although you may leave this unspecified, the documentation for RSS 1 requires it."), DefaultValue(null) ]
		public string Description {
			get { return description; }
			set { description = value; }
		}


		[ Category("B. Optional"), Description("This is the person or organization primarily responsible for the content of the feed or channel (Dublin Core creator)."), DefaultValue(null) ]
		public string Creator {
			get { return creator; }
			set { creator = value; }
		}


		[ Category("B. Optional"), Description("This is the topic of the feed or channel, usually keywords or a classification (Dublin Core subject)."), DefaultValue(null) ]
		public string Subject {
			get { return subject; }
			set { subject = value; }
		}


		[ Category("B. Optional"), Description("This is the person or organization responsible for making the feed or channel available (Dublin Core publisher)."), DefaultValue(null) ]
		public string Publisher {
			get { return publisher; }
			set { publisher = value; }
		}


		[ Category("B. Optional"), Description("This is a person or organization that contributed to the content of the feed or channel (Dublin Core contributor)."), DefaultValue(null) ]
		public string Contributor {
			get { return contributor; }
			set { contributor = value; }
		}


		[ Category("B. Optional"), Description("This is the date of the feed or channel, usually when its content was last published or changed (Dublin Core date)."), DefaultValue(null) ]
		public DateTime Date {
			// The field holds the W3C date text that is written out; this property converts
			// between that text and a DateTime for editing.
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


		[ Category("B. Optional"), Description("This is an unambiguous reference to the feed or channel, such as a URL (Dublin Core identifier)."), DefaultValue(null) ]
		public string Identifier {
			get { return identifier; }
			set { identifier = value; }
		}


		[ Category("B. Optional"), Description("This is a reference to a resource the content of the feed or channel is derived from (Dublin Core source)."), DefaultValue(null) ]
		public string Source {
			get { return source; }
			set { source = value; }
		}


		[ Category("B. Optional"), Description("This is the language the feed or channel is written in (Dublin Core language)."), TypeConverter(typeof(LanguageNamesList)), DefaultValue("None Specified") ]
		public string Language {
			// The stored value is an index into SpecNSLangTags.names; the grid passes the chosen
			// name back, and only its ID is kept.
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


		[ Category("B. Optional"), Description("This is a statement about the rights held in and over the content of the feed or channel, such as a copyright notice (Dublin Core rights)."), DefaultValue(null) ]
		public string Rights {
			get { return rights; }
			set { rights = value; }
		}


		[ Category("B. Optional"), Description("This is the period over which the feed or channel is updated: hourly, daily, weekly, monthly or yearly. If it is left out, daily is assumed (syndication module updatePeriod)."), DefaultValue(null) ]
		public string UpdatePeriod {
			get { return updatePeriod; }
			set { updatePeriod = value; }
		}


		[ Category("B. Optional"), Description("This is how many times the feed or channel is updated in each UpdatePeriod, a positive whole number. If it is left out, 1 is assumed (syndication module updateFrequency)."), DefaultValue(null) ]
		public string UpdateFrequency {
			get { return updateFrequency; }
			set { updateFrequency = value; }
		}


		[ Category("B. Optional"), Description("This is the date and time the update schedule is counted from, in W3C date format, for example 2004-01-01T12:00+00:00 (syndication module updateBase)."), DefaultValue(null) ]
		public string UpdateBase {
			get { return updateBase; }
			set { updateBase = value; }
		}


		[ Category("B. Optional"), Description("This specifies a GIF, JPEG or PNG image that can be displayed with the feed or channel.") ]
		public RSS1Image Image {
			get { return image; }
			set { image = value; }
		}


		[ Category("B. Optional"), Description("This specifies a text input box that can be displayed with the feed or channel.") ]
		public RSS1TextInput TextInput {
			get { return textinput; }
			set { textinput = value; }
		}

		#endregion
	}



	/// <summary>
	/// This type converter shows the sub items of the channel
	/// in a fixed order.
	/// </summary>
	public class RSS1ChannelConverter : ExpandableObjectConverter {

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			return pdc.Sort(new string[] { "About", "Title", "Link", "Description", "Creator", "Subject", "Publisher", "Contributor", "Date", "Type", "Format", "Identifier", "Source", "Language", "Relation", "Coverage", "Rights", "UpdatePeriod", "UpdateFrequency", "UpdateBase", "Image", "TextInput" });
		}

	}
}
