namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.Globalization;



	/// <summary>
	/// This is the class for a RSS 1.0 image object.
	/// </summary>
	/// <remarks>
	/// The image is written after the channel as its own element,
	/// and the channel refers to it through its about URI.
	/// </remarks>
	[ TypeConverter(typeof(RSS1ImageConverter)), DefaultProperty("URL") ]
	public class RSS1Image {

		/// <summary>
		/// The URI that identifies the image (rdf:about).
		/// </summary>
		/// <remarks>
		/// required if there is an image, normally the same as url.
		/// </remarks>
		public string about;

		/// <summary>
		/// The alternative text of the image.
		/// </summary>
		/// <remarks>
		/// 40 character suggested maximum, plain text, required.
		/// </remarks>
		public string title;

		/// <summary>
		/// The URL of the image.
		/// </summary>
		/// <remarks>
		/// 500 character suggested maximum, required.
		/// </remarks>
		public string url;

		/// <summary>
		/// The link associated with the image.
		/// </summary>
		/// <remarks>
		/// 500 character suggested maximum, required.
		/// </remarks>
		public string link;


		#region Public Properties.


		[ Category("A. Required"), Description("This is the URI that identifies the image, normally the same as its URL. The image is only written out when this is set. Although you may leave this unspecified, the documentation for RSS 1 requires it IF you are including an image."), DefaultValue(null) ]
		public string About {
			get { return about; }
			set { about = value; }
		}


		[ Category("A. Required"), Description("This is the alternative text of the image, used in the ALT attribute of the HTML <img> tag when the channel is rendered in HTML. Although you may leave this unspecified, the documentation for RSS 1 requires it IF you are including an image."), DefaultValue(null) ]
		public string Title {
			get { return title; }
			set { title = value; }
		}


		[ Category("A. Required"), Description("This is the URL of a GIF, JPEG or PNG image that represents the feed or channel. Although you may leave this unspecified, the documentation for RSS 1 requires it IF you are including an image."), DefaultValue(null) ]
		public string URL {
			get { return url; }
			set { url = value; }
		}


		[ Category("A. Required"), Description("This is the URL the image links to when the feed or channel is rendered in HTML, normally the same as the channel's Link. Although you may leave this unspecified, the documentation for RSS 1 requires it IF you are including an image."), DefaultValue(null) ]
		public string Link {
			get { return link; }
			set { link = value; }
		}

		#endregion
	}



	/// <summary>
	/// This type converter shows the sub items of the image
	/// in a fixed order.
	/// </summary>
	public class RSS1ImageConverter : ExpandableObjectConverter {

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// A collapsed image row shows this prompt instead of the type name.
			if (destinationType == typeof(string) && value is RSS1Image)
			{
				string sPropText = "(Expand this item to edit it)";
				return sPropText;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}


		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			return pdc.Sort(new string[] { "About", "Title", "URL", "Link" });
		}

	}
}
