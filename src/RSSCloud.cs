namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Globalization;



	/// <summary>
	/// This is the class of the cloud object.
	/// </summary>
	[ TypeConverter(typeof(RSS2CloudConverter)), DefaultProperty("Domain") ]
	public class RSS2Cloud {

		/// <summary>
		/// The domain to send the message.
		/// </summary>
		/// <remarks>
		/// required.
		/// </remarks>
		public string domain;

		/// <summary>
		/// The port to send the message.
		/// </summary>
		/// <remarks>
		/// required.
		/// </remarks>
		public string port;

		/// <summary>
		/// The path to send the message.
		/// </summary>
		/// <remarks>
		/// required, non-empty.
		/// </remarks>
		public string path;

		/// <summary>
		/// The procedure to call.
		/// </summary>
		/// <remarks>
		/// required, must contain only alphanumeric
		/// characters and underscores, no periods.
		/// </remarks>
		public string registerProcedure;

		/// <summary>
		/// The protocol to send the message in.
		/// </summary>
		/// <remarks>
		/// required, must be either xml-rpc or soap.
		/// </remarks>
		public string protocol;

		#region Public Properties.

		/// <summary>
		/// No Category is given, so all five properties appear under the grid's default category.
		/// All of them are free text; nothing checks that the port is a number.
		/// </summary>
		[ Description("This is the domain to which the message should be sent."), DefaultValue(null) ]
		public string Domain {
			get { return domain; }
			set { domain = value; }
		}


		[ Description("This is the port number on which the message should be received at the remote domain."), DefaultValue(null) ]
		public string Port {
			get { return port; }
			set { port = value; }
		}


		[ Description("This is the path the message should be sent with."), DefaultValue(null) ]
		public string Path {
			get { return path; }
			set { path = value; }
		}


		[ Description("This is the name of the procedure to call."), DefaultValue(null) ]
		public string Procedure {
			get { return registerProcedure; }
			set { registerProcedure = value; }
		}


		[ Description("This is the protocol under which the message should be sent."), DefaultValue(null) ]
		public string Protocol {
			get { return protocol; }
			set { protocol = value; }
		}

		#endregion




		/// <summary>
		/// Clone an RSSCloud.
		/// </summary>
		/// <returns>
		/// Returns a cloned copy of the RSSCloud.
		/// </returns>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public RSS2Cloud Clone() {
			// A shallow copy is a full copy here, because every field is a string.
			return (RSS2Cloud) MemberwiseClone();
		}
	}



	/// <summary>
	/// This type converter helps make the sub items of the
	/// cloud alphabetical.
	/// </summary>
	public class RSS2CloudConverter : ExpandableObjectConverter {

		/// <summary>
		/// Obvious.
		/// </summary>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// When collapsed, the row shows this prompt instead of the type name the base
			// conversion would give.
			if (destinationType == typeof(string) && value is RSS2Cloud)
			{
				string sPropText = "(Expand this item to edit it)";
				return sPropText;
			}
			// Any other target type, or a value that is not a cloud, is left to the base
			// converter.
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
			// The order is fixed, not alphabetical; any unlisted property would follow
			// alphabetically.
			return pdc.Sort(new string[] { "Domain", "Port", "Path", "Procedure", "Protocol" });
		}

	}
}
