namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Globalization;



	/// <summary>
	/// This is the class for a RSS 2.0 image object.
	/// </summary>
	[ TypeConverter(typeof(RSS2ImageConverter)), DefaultProperty("URL") ]
	public class RSS2Image {

		/// <summary>
		/// The URL of the image.
		/// </summary>
		/// <remarks>
		/// 50 character maximum, plain text, required.
		/// </remarks>
		public string url;

		/// <summary>
		/// The title of the image.
		/// </summary>
		/// <remarks>
		/// 50 character maximum, plain text, required.
		/// </remarks>
		public string title;

		/// <summary>
		/// The link associated the image.
		/// </summary>
		/// <remarks>
		/// 50 character maximum, plain text, required.
		/// </remarks>
		public string link;

		/// <summary>
		/// The width of the image.
		/// </summary>
		/// <remarks>
		/// 4 character maximum, plain text, optional.
		/// numerical
		/// </remarks>
		public string width;

		/// <summary>
		/// The height of the image.
		/// </summary>
		/// <remarks>
		/// 4 character maximum, plain text, optional.
		/// numerical
		/// </remarks>
		public string height;

		/// <summary>
		/// The description of the image.
		/// </summary>
		/// <remarks>
		/// 50 character maximum, plain text, required.
		/// </remarks>
		public string description;


		#region Public Properties.


		/// <summary>
		/// Only URL, Title and Link sit in "A. Required". The setters still accept null, which
		/// DefaultValue(null) treats as unset.
		/// </summary>
		[ Category("A. Required"), Description("This the URL of a GIF, JPEG or PNG image that represents the feed or channel. Although Syndication Studio will allow you to leave this unspecified, the documentation for RSS 2 requires it."), DefaultValue(null) ]
		public string URL {
			get { return url; }
			set { url = value; }
		}


		[ Category("A. Required"), Description("This describes the image, it's used in the ALT attribute of the HTML <img> tag when the channel is rendered in HTML. Although Syndication Studio will allow you to leave this unspecified, the documentation for RSS 2 requires it."), DefaultValue(null) ]
		public string Title {
			get { return title; }
			set { title = value; }
		}


		/// <summary>
		/// Nothing here copies the channel's Title and Link into the image; each is set on its own.
		/// </summary>
		[ Category("A. Required"), Description("This is the URL of the site, where the feed or channel is rendered, the image is a link to the site. (Note, in practice the image Title and Link should have the same value as the channel's Title and Link). Although Syndication Studio will allow you to leave this unspecified, the documentation for RSS 2 requires it."), DefaultValue(null) ]
		public string Link {
			get { return link; }
			set { link = value; }
		}


		/// <summary>
		/// Width and Height are stored as text; nothing here checks that they are numbers or limits
		/// their length.
		/// </summary>
		[ Category("B. Optional"), Description("Indicates the Width of the image."), DefaultValue(null) ]
		public string Width {
			get { return width; }
			set { width = value; }
		}


		[ Category("B. Optional"), Description("Indicated the Height of the image."), DefaultValue(null) ]
		public string Height {
			get { return height; }
			set { height = value; }
		}


		[ Category("B. Optional"), Description("This is the text that is included in the TITLE attribute of the link formed around the image in the HTML rendering."), DefaultValue(null) ]
		public string Description {
			get { return description; }
			set { description = value; }
		}

		#endregion




		/// <summary>
		/// Clone an RSSImage.
		/// </summary>
		/// <returns>
		/// Returns a cloned copy of the RSSImage.
		/// </returns>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public RSS2Image Clone() {
			// All fields are strings, so the shallow copy is complete.
			return (RSS2Image) MemberwiseClone();
		}
	}



	/// <summary>
	/// This type converter helps make the sub items of 
	/// the image alphabetical.
	/// </summary>
	public class RSS2ImageConverter : ExpandableObjectConverter {

		/// <summary>
		/// Obvious.
		/// </summary>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// A collapsed image row shows this prompt instead of the type name.
			if (destinationType == typeof(string) && value is RSS2Image)
			{
				string sPropText = "(Expand this item to edit it)";
				return sPropText;
			}
			// Other target types and other values go to the base converter.
			return base.ConvertTo(context, culture, value, destinationType);
		}


		/// <summary>
		/// Obvious.
		/// </summary>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			// URL, Title and Link come first to match the required category, then the optional
			// ones.
			return pdc.Sort(new string[] { "URL", "Title", "Link", "Width", "Height", "Description" });
		}

	}
}
