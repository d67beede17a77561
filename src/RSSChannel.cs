namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	/// This is the class for a RSS 2.0 channel.
	/// </summary>
	/// <remarks>
	/// Note, a few changes from the specification.  I removed the
	/// category tag because a channel can have multiple categories
	/// and I put categories in items even though it applies to
	/// channels as well.  Because I followed the lead of most
	/// other RSS editing tools, the site tag was renamed Link for
	/// consistancy.  The dates will always be output in RFC822
	/// (RSS2.0) compatible format.
	/// </remarks>
	[ TypeConverter(typeof(RSS2ChannelConverter)), DefaultProperty("Title") ]
	public class RSS2Channel {

		/// <summary>
		/// The title of the channel.
		/// </summary>
		/// <remarks>
		/// 50 character maximum, plain text, required.
		/// </remarks>
		public string title;

		/// <summary>
		/// The link to the channel.
		/// </summary>
		/// <remarks>
		/// 50 character maximum, plain text, required.
		/// </remarks>
		public string link;

		/// <summary>
		/// The description of the channel.
		/// </summary>
		/// <remarks>
		/// 500 character maximum, plain text, required.
		/// </remarks>
		public string description;

		/// <summary>
		/// The channel's language.
		/// </summary>
		/// <remarks>
		/// optional.
		/// List at http://backend.userland.com/stories/storyReader$16
		/// </remarks>
		public int language = 0;

		/// <summary>
		/// The channel's copyright.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public string copyright;

		/// <summary>
		/// The channel's managing editor.
		/// </summary>
		/// <remarks>
		/// optional.
		/// email.
		/// </remarks>
		public string managingEditor;

		/// <summary>
		/// The channel's web master.
		/// </summary>
		/// <remarks>
		/// optional.
		/// email.
		/// </remarks>
		public string webMaster;

		/// <summary>
		/// The date the channel was last published.
		/// </summary>
		/// <remarks>
		/// optional.
		/// RFC 822
		/// </remarks>
		public string pubDate;

		/// <summary>
		/// The date the channel was last built.
		/// </summary>
		/// <remarks>
		/// optional.
		/// RFC 822
		/// </remarks>
		public string lastBuildDate;

		/// <summary>
		/// The channel's cloud properties.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public RSS2Cloud cloud = new RSS2Cloud();

		/// <summary>
		/// The channel's time to live.
		/// </summary>
		/// <remarks>
		/// optional.
		/// integer, in seconds.
		/// </remarks>
		public string ttl;

		/// <summary>
		/// The channel's image.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public RSS2Image image = new RSS2Image();

		/// <summary>
		/// The channel's rating.
		/// </summary>
		/// <remarks>
		/// optional.
		/// (as per PICS)
		/// </remarks>
		public string rating;


		/// <summary>
		/// The channel's text input properties.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public RSS2TextInput textinput = new RSS2TextInput();


		/// <summary>
		/// The channel's skip hour properties.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public RSS2SkipHours skiphours = new RSS2SkipHours();


		/// <summary>
		/// The channel's skip day properties.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public RSS2SkipDays skipdays = new RSS2SkipDays();




		#region Public Properties.


		/// <summary>
		/// The "A." and "B." prefixes make the grid list the required category above the optional
		/// one, because categories are sorted by name. DefaultValue(null) lets the grid show an
		/// unset title as default and reset it to null.
		/// </summary>
		[ Category("A. Required"), Description("This is the name of the feed or channel. It's how people refer to your service. If you have an HTML website that contains the same information as your RSS file, the title of your feed or channel should be the same as the title of your website. Although Syndication Studio will allow you to leave this unspecified, the documentation for RSS 2 requires it."), DefaultValue(null) ]
		public string Title {
			get { return title; }
			set { title = value; }
		}


		[ Category("A. Required"), Description("This is the URL to the HTML website corresponding to the feed or channel. Although Syndication Studio will allow you to leave this unspecified, the documentation for RSS 2 requires it."), DefaultValue(null) ]
		public string Link {
			get { return link; }
			set { link = value; }
		}


		[ Category("A. Required"), Description("This is the phrase or sentence describing the feed or channel. Although Syndication Studio will allow you to leave this unspecified, the documentation for RSS 2 requires it."), DefaultValue(null) ]
		public string Description {
			get { return description; }
			set { description = value; }
		}


		/// <summary>
		/// The language of the RSS channel.
		/// </summary>
		/// <remarks>
		/// The channel's language.
		/// </remarks>
		[ Category("B. Optional"), Description("This is the language the feed or channel is written in. This allows aggregators to group all Italian language sites, for example, on a single page."), TypeConverter(typeof(LanguageNamesList)), DefaultValue("None Specified") ]
		public string Language {
			// The stored value is an index into SpecNSLangTags.names. It must stay within that
			// list's bounds, or reading this property throws. The DefaultValue string is compared
			// against what this getter returns.
			get { return SpecNSLangTags.names[language]; }
			// The grid passes the chosen name back here, and only its ID from GetIDFromName is
			// kept in the field.
			set { language = SpecNSLangTags.GetIDFromName(value); }
		}


		[ Category("B. Optional"), Description("This is a copyright notice for content in the feed or channel."), DefaultValue(null) ]
		public string Copyright {
			get { return copyright; }
			set { copyright = value; }
		}


		[ Category("B. Optional"), Description("This is the email address for person responsible for editorial content."), DefaultValue(null) ]
		public string ManagingEditor {
			get { return managingEditor; }
			set { managingEditor = value; }
		}


		[ Category("B. Optional"), Description("This is the email address for person responsible for technical issues relating to feed or channel."), DefaultValue(null) ]
		public string WebMaster {
			get { return webMaster; }
			set { webMaster = value; }
		}

		[ Category("B. Optional"), Description("This is the publication date for the content in the feed or channel. For example, the New York Times publishes on a daily basis, the publication date flips once every 24 hours. That's when the PublishDate of the feed or channel changes."), DefaultValue(null) ]
		public DateTime PublishDate {
			// The field holds the RFC 822 text that is written out. This property only converts
			// between that text and a DateTime for editing, once on every read.
			get { return SpecRFC822.GetDateTime(pubDate); }
			// Every assignment rewrites the stored text in RFC 822 form, whatever the grid shows.
			set { pubDate = SpecRFC822.GetString(value); }
		}


		[ Category("B. Optional"), Description("This is the last time the content of the feed or channel changed."), DefaultValue(null) ]
		public DateTime LastBuildDate {
			get { return SpecRFC822.GetDateTime(lastBuildDate); }
			set { lastBuildDate = SpecRFC822.GetString(value); }
		}


		/// <summary>
		/// There is no DefaultValue here. The nested object is edited in place through its
		/// expandable converter, and the field starts with a fresh instance.
		/// </summary>
		[ Category("B. Optional"), Description("This allows processes to register with a cloud to be notified of updates to the channel, implementing a lightweight publish-subscribe protocol for RSS feeds.") ]
		public RSS2Cloud Cloud {
			get { return cloud; }
			set { cloud = value; }
		}


		/// <summary>
		/// This is kept as free text; nothing here checks that it is a whole number.
		/// </summary>
		[ Category("B. Optional"), Description("This is a number of minutes that indicates how long a feed or channel can be cached before refreshing from the source."), DefaultValue(null) ]
		public string TimeToLive {
			get { return ttl; }
			set { ttl = value; }
		}


		[ Category("B. Optional"), Description("This specifies a GIF, JPEG or PNG image that can be displayed with the feed or channel.") ]
		public RSS2Image Image {
			get { return image; }
			set { image = value; }
		}


		[ Category("B. Optional"), Description("The PICS rating for the feed or channel."), DefaultValue(null) ]
		public string Rating {
			get { return rating; }
			set { rating = value; }
		}


		[ Category("B. Optional"), Description("This specifies a text input box that can be displayed with the channel.") ]
		public RSS2TextInput TextInput {
			get { return textinput; }
			set { textinput = value; }
		}


		[ Category("B. Optional"), Description("This is a hint for aggregators telling them which hours they can skip.") ]
		public RSS2SkipHours SkipHours {
			get { return skiphours; }
			set { skiphours = value; }
		}
			

		[ Category("B. Optional"), Description("This is a hint for aggregators telling them which days they can skip.") ]
		public RSS2SkipDays SkipDays {
			get { return skipdays; }
			set { skipdays = value; }
		}

		#endregion




		/// <summary>
		/// Clone an RSSChannel.
		/// </summary>
		/// <returns>
		/// Returns a cloned copy of the RSSChannel.
		/// </returns>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public RSS2Channel Clone() {
			// MemberwiseClone copies the strings and the language index. That is enough for them
			// because strings are immutable, but it would leave the nested parts shared with the
			// original.
			RSS2Channel clone = (RSS2Channel) MemberwiseClone();
			// Each nested part gets its own copy, so edits to the clone's cloud, image, skip lists
			// or text input do not reach the original. If any nested part was set to null through
			// its property, this line or one of the next ones throws. Any new reference-type field
			// must be copied here too.
			clone.cloud = clone.cloud.Clone();
			clone.image = clone.image.Clone();
			clone.skipdays = clone.skipdays.Clone();
			clone.skiphours = clone.skiphours.Clone();
			clone.textinput = clone.textinput.Clone();
			return clone;
		}
	}



	/// <summary>
	/// This type converter helps make the sub items of the
	/// channel alphabetical.
	/// </summary>
	public class RSS2ChannelConverter : ExpandableObjectConverter {

		/// <summary>
		/// Obvious.
		/// </summary>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			// The names must match the property names exactly, or the property falls silently to
			// the alphabetical tail. The list follows the field order rather than the alphabet.
			return pdc.Sort(new string[] { "Title", "Link", "Description", "Language", "Copyright", "ManagingEditor", "WebMaster", "PublishDate", "LastBuildDate", "Cloud", "TimeToLive", "Image", "Rating", "TextInput", "SkipHours", "SkipDays" });
		}

	}
}
