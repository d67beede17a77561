namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Windows.Forms;


	/// <summary>
	/// This is the class of enclosure object.
	/// </summary>
	[ TypeConverter(typeof(RSS2EnclosureConverter)), DefaultProperty("URL") ]
	public class RSS2Enclosure {

		/// <summary>
		/// Where the enclosure is located.
		/// </summary>
		/// <remarks>
		/// required.
		/// </remarks>
		public string url;

		/// <summary>
		/// How big it is in bytes.
		/// </summary>
		/// <remarks>
		/// required.
		/// </remarks>
		public string length;

		/// <summary>
		/// Standard MIME type.
		/// </summary>
		/// <remarks>
		/// required.
		/// </remarks>
		public string type;

		/// <summary>
		/// The URL of the enclosure.
		/// </summary>
		[ Category("A. Required") ]
		[ Description("This is where the enclosure is located.") ]
		[ DefaultValue(null) ]
		public string URL {
			// These properties are in the "A. Required" category, but the setters still accept
			// null or empty text.
			get { return url; }
			set { url = value; }
		}


		/// <summary>
		/// The length in bytes of the enclosure.
		/// </summary>
		[ Category("A. Required") ]
		[ Description("This is how big the enclosure is in bytes.") ]
		[ DefaultValue(null) ]
		public string Length {
			get { return length; }
			set { length = value; }
		}


		/// <summary>
		/// The MIME type of the enclosure.
		/// </summary>
		[ Category("A. Required") ]
		[ Description("This is a type says what the enclosure's type is, a standard MIME type.") ]
		[ DefaultValue(null) ]
		public string Type {
			get { return type; }
			set { type = value; }
		}




		/// <summary>
		/// Clone an RSSEnclosure.
		/// </summary>
		/// <returns>
		/// Returns a cloned copy of the RSSEnclosure.
		/// </returns>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public RSS2Enclosure Clone() {
			// All three fields are strings, so the shallow copy shares nothing that can change.
			return (RSS2Enclosure) MemberwiseClone();
		}
	}




	/// <summary>
	/// This type converter helps make the sub items of the
	/// enclosure to be shown in a particular order.
	/// </summary>
	public class RSS2EnclosureConverter : ExpandableObjectConverter {

		/// <summary>
		/// Obvious.
		/// </summary>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			// Unlike the cloud and image converters, this one does not override ConvertTo. The
			// collapsed row therefore shows the base converter's text for the object.
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			// The properties are listed as URL, Length, Type rather than alphabetically.
			return pdc.Sort(new string[] { "URL", "Length", "Type" });
		}

	}
}
