namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.Globalization;



	/// <summary>
	/// This is the class for a RSS 1.0 text input object.
	/// </summary>
	/// <remarks>
	/// Like the image, it is written after the channel as its own
	/// element, and the channel refers to it through its about URI.
	/// </remarks>
	[ TypeConverter(typeof(RSS1TextInputConverter)) ]
	public class RSS1TextInput {

		/// <summary>
		/// The URI that identifies the text input (rdf:about).
		/// </summary>
		/// <remarks>
		/// required if there is a text input, normally the same as link.
		/// </remarks>
		public string about;

		/// <summary>
		/// The label of the submit button.
		/// </summary>
		/// <remarks>
		/// 40 character suggested maximum, plain text, required.
		/// </remarks>
		public string title;

		/// <summary>
		/// What the text input is for.
		/// </summary>
		/// <remarks>
		/// 100 character suggested maximum, plain text, required.
		/// </remarks>
		public string description;

		/// <summary>
		/// The name of the text object.
		/// </summary>
		/// <remarks>
		/// 500 character suggested maximum, plain text, required.
		/// </remarks>
		public string name;

		/// <summary>
		/// The URL of the script that processes the input.
		/// </summary>
		/// <remarks>
		/// 500 character suggested maximum, required.
		/// </remarks>
		public string link;


		#region Public Properties.


		[ Description("This is the URI that identifies the text input area, normally the same as its Link. The text input is only written out when this is set. Although you may leave this unspecified, the documentation for RSS 1 requires it IF you are including text input functionality."), DefaultValue(null) ]
		public string About {
			get { return about; }
			set { about = value; }
		}


		[ Description("The label of the Submit button in the text input area. Although you may leave this unspecified, the documentation for RSS 1 requires it IF you are including text input functionality."), DefaultValue(null) ]
		public string Text {
			// The Text property is stored in the field named title.
			get { return title; }
			set { title = value; }
		}


		[ Description("This explains the text input area. Although you may leave this unspecified, the documentation for RSS 1 requires it IF you are including text input functionality."), DefaultValue(null) ]
		public string Description {
			get { return description; }
			set { description = value; }
		}


		[ Description("This is the name of the text object in the text input area. Although you may leave this unspecified, the documentation for RSS 1 requires it IF you are including text input functionality."), DefaultValue(null) ]
		public string Name {
			get { return name; }
			set { name = value; }
		}


		[ Description("This is the URL of the CGI script that processes text input requests. Although you may leave this unspecified, the documentation for RSS 1 requires it IF you are including text input functionality."), DefaultValue(null) ]
		public string Link {
			get { return link; }
			set { link = value; }
		}

		#endregion
	}



	public class RSS1TextInputConverter : ExpandableObjectConverter {

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string) && value is RSS1TextInput)
			{
				// Fixed placeholder text, so the collapsed row never shows any field value.
				return "(Expand this item to edit it)";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}


		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			return pdc.Sort(new string[] { "About", "Text", "Description", "Name", "Link" });
		}

	}
}
