namespace Syndication_Studio {
	using System;
	using System.ComponentModel;


	/// <summary>
	/// This is the class of a RSS 2.0 category object.
	/// </summary>
	/// <remarks>
	/// A category is kept in its own tree node, under the channel
	/// or under an item.
	/// </remarks>
	[ TypeConverter(typeof(RSS2CategoryConverter)), DefaultProperty("Name") ]
	public class RSS2Category {

		/// <summary>
		/// The category itself.
		/// </summary>
		/// <remarks>
		/// required.
		/// </remarks>
		public string name;

		/// <summary>
		/// The categorization system the category comes from.
		/// </summary>
		/// <remarks>
		/// optional.
		/// </remarks>
		public string domain;


		[ Category("A. Required") ]
		[ Description("This is the category the feed or channel, or the entry or item, belongs to. It may be a forward-slash separated path in a hierarchy, for example Business/Industries/Publishing. Although you may leave this unspecified, the documentation for RSS 2 requires it.") ]
		[ DefaultValue(null) ]
		public string Name {
			get { return name; }
			set { name = value; }
		}


		[ Category("B. Optional") ]
		[ Description("This is a string, usually a URL, that identifies the categorization system or taxonomy the Name comes from.") ]
		[ DefaultValue(null) ]
		public string Domain {
			get { return domain; }
			set { domain = value; }
		}




		/// <summary>
		/// Clone an RSS2Category.
		/// </summary>
		/// <returns>
		/// Returns a cloned copy of the RSS2Category.
		/// </returns>
		public RSS2Category Clone() {
			return (RSS2Category) MemberwiseClone();
		}
	}
}
