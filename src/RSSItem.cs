namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	/// This is the class for a RSS 2.0 item object.
	/// </summary>
	/// <remarks>
	/// The RSS specification allows for the title OR the description
	/// to be missing, but not both.  I dislike this so much that I
	/// algorithmically always make sure there is a title and that
	/// I nulify any empty or pure white space elements.
	///
	/// Also, I didn't include the category, the slash module, the
	/// creative commons module, the last modified, the image module,
	/// or the cover image module
	///
	/// Note, you can't declare properties in code as readonly, or
	/// they don't show up in the property grid, so for now I'm just
	/// changing them programatically.
	/// </remarks>
	[ TypeConverter(typeof(RSS2ItemConverter)), DefaultProperty("Title") ]
	public class RSS2Item {

		/// <summary>
		/// Title of the item.
		/// </summary>
		/// <remarks>
		/// 50 character maximum, plain text, at least one of 
		/// title or description required.  Required for this
		/// profile if there is no description.
		/// </remarks>
		public string title;

		/// <summary>
		/// Link of the item.
		/// </summary>
		/// <remarks>
		/// 50 character maximum, plain text, optional.
		/// </remarks>
		public string link;
		
		/// <summary>
		/// Description of the item.
		/// </summary>
		/// <remarks>
		/// At least one of title or description required.  Required for
		/// this profile if there is no title.
		/// </remarks>
		public string description = "";

		/// <summary>
		/// Author of the item.
		/// </summary>
		/// <remarks>
		/// 50 character maximum, email format, optional.
		/// </remarks>
		public string author;

		/// <summary>
		/// Comments URL of the item.
		/// </summary>
		/// <remarks>
		/// URL, optional.
		/// </remarks>
		public string comments;
		
		/// <summary>
		/// GUID of the item.
		/// </summary>
		/// <remarks>
		/// 50 character maximum, plain text, optional.
		/// </remarks>
		public string guid;
		
		/// <summary>
		/// Indicates a guid is a permalink.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public bool guidpermalink = false;

		/// <summary>
		/// Publishing date.
		/// </summary>
		/// <remarks>
		/// RFC 822, String optional.
		/// </remarks>
		public string pubDate;
		
		/// <summary>
		/// Source of the item.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public RSS2Source source = new RSS2Source();


		#region Public Properties.

		/// <summary>
		/// Title and Description share one category, so the grid shows them together as the pair of
		/// which at least one must be set. Nothing in this class enforces that rule.
		/// </summary>
		[ Category("A. At Least One of these Properties is Required"), Description("This is the entry or item's title."), DefaultValue(null) ]
		public string Title {
			get { return title; }
			set { title = value; }
		}

		
		[ Category("B. Optional"), Description("This is the entry or item's URL."), DefaultValue(null) ]
		public string Link {
			get { return link; }
			set { link = value; }
		}


		/// <summary>
		/// DefaultValue("") matches the field's initial "", so a new item's empty description shows
		/// as default; change both together. MarkupEditor and MarkupConverter are attached only to
		/// this property.
		/// </summary>
		[ Category("A. At Least One of these Properties is Required"), Description("This is a brief description or abstract of the entry or item."), Editor(typeof(MarkupEditor), typeof(UITypeEditor)), TypeConverter(typeof(MarkupConverter)), DefaultValue("") ]
		public string Description {
			get { return description; }
			set { description = value; }
		}


		[ Category("B. Optional"), Description("This is the email address of the author of the entry or item."), DefaultValue(null) ]
		public string Author {
			get { return author; }
			set { author = value; }
		}


		[ Category("B. Optional"), Description("This is an URL of a page for comments relating to the entry or item."), DefaultValue(null) ]
		public string Comments {
			get { return comments; }
			set { comments = value; }
		}

		
		[ Category("B. Optional"), Description("This is a string that uniquely identifies the entry or item."), DefaultValue(null) ]
		public string GUID {
			get { return guid; }
			set { guid = value; }
		}

		
		/// <summary>
		/// DefaultValue(false) matches the field's initial value, so only a true value shows bold.
		/// </summary>
		[ Category("B. Optional"), Description("If the this property is set to true, the reader may assume that the GUID property is a link to this entry or item on the Internet, that is, a url that can be opened in a Web browser, that points to the full item described.  If this value is false, the GUID property may not be assumed to be a url, or a url to anything in particular."), DefaultValue(false) ]
		public bool GUIDPermaLink {
			get { return guidpermalink; }
			set { guidpermalink = value; }
		}

		
		[ Category("B. Optional"), Description("This indicates when the entry or item was published."), DefaultValue(null) ]
		public DateTime PublishDate {
			// The stored pubDate text is RFC 822, and the DateTime is produced from it on each
			// read.
			get { return SpecRFC822.GetDateTime(pubDate); }
			// Every assignment rewrites pubDate in RFC 822 form.
			set { pubDate = SpecRFC822.GetString(value); }
		}


		[ Category("B. Optional"), Description("This is (if applicable) the feed or channel that the entry or item came from.") ]
		public RSS2Source Source {
			get { return source; }
			set { source = value; }
		}

		#endregion

		/// <summary>
		/// Clone an RSSItem.
		/// </summary>
		/// <returns>
		/// Returns a cloned copy of the RSSItem.
		/// </returns>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public RSS2Item Clone() {
			// MemberwiseClone can share the strings because they are immutable. Source is the only
			// nested object, so it alone needs its own copy, and a null Source makes the next line
			// throw.
			RSS2Item clone = (RSS2Item) MemberwiseClone();
			clone.source = clone.source.Clone();
			return clone;
		}

	}


	/// <summary>
	/// This type converter helps make the sub items of the
	/// item alphabetical.
	/// </summary>
	public class RSS2ItemConverter : ExpandableObjectConverter {

		/// <summary>
		/// Obvious.
		/// </summary>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			// The order follows the field declarations, not the alphabet. Link sits between Title
			// and Description even though it belongs to a different category.
			return pdc.Sort(new string[] { "Title", "Link", "Description", "Author", "Comments", "GUID", "GUIDPermaLink", "PublishDate", "Source" });
		}
		
	}
}
