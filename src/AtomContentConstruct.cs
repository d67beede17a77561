/*
 * Holds one Atom content construct (media type, encoding mode and raw bytes) and lets a property
 * grid show and edit it. Content is kept as bytes. The converter decodes those bytes as UTF-8 for
 * display unless the mode is base64. Typing text into the grid builds a new construct whose mode
 * is guessed from markup characters. The Mode property translates between the stored lowercase
 * tokens and the labels shown in the grid.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	[DefaultProperty("Type"),TypeConverter(typeof(AtomContentConstructConverter))]
	public class AtomContentConstruct // http://atompub.org/2004/04/02/draft-ietf-atompub-format-04.html#rfc.section.2.2
	{
		/// <summary>
		/// These are the raw values behind the properties; mode holds a lowercase token such as
		/// "xml", "escaped" or "base64", or null when none is set.
		/// </summary>
		public string type, mode;
		/// <summary>
		/// Starts empty rather than null, so the converter's UTF-8 decode always has an array to
		/// read.
		/// </summary>
		public byte[] content = new byte[0];

		[Category("A. Content Description (Optional)"), Description("This indicates the MIME media type of the content.")]
		[DefaultValue("text/plain")]
		public string Type {
			get { return type; }
			set {
				type = value;
			}
		}

		[Category("A. Content Description (Optional)"), Description("This indicates the method used to encode the content.")]
		[TypeConverter(typeof(AtomContentConstructModesList))]
		[DefaultValue("No mode specified")]
		public string Mode {
			get {
				// Any stored mode other than the three known tokens, null included, shows as "No
				// mode specified".
				if (mode == "xml")
					return "XML";
				else if (mode == "escaped")
					return "Escaped";
				else if (mode == "base64")
					return "Base 64";
				else
					return "No mode specified";
			}
			set {
				// A label becomes a token by dropping spaces and lowercasing, so "Base 64" gives
				// "base64" and "XML" gives "xml", which the getter maps back to the same labels.
				if (value == "No mode specified")
					mode = null;
				else
					mode = value.Replace(" ", "").ToLower();
			}
		}

		public AtomContentConstruct Clone() {
			// This is a shallow copy, so the content array is shared with the original. Replace
			// the array rather than editing it in place to keep the two apart.
			return (AtomContentConstruct) this.MemberwiseClone();
		}
	}

	public class AtomContentConstructConverter : ExpandableObjectConverter {
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string) && value is AtomContentConstruct) {
				// Base64 content is not text, so a fixed placeholder is shown instead of decoding
				// it.
				if (((AtomContentConstruct) value).mode == "base64") return "(Encoded File Data; click . . . to edit)";

				string contentAsString = new UTF8Encoding().GetString(((AtomContentConstruct) value).content);
				return contentAsString;
			}
			else return base.ConvertTo(context, culture, value, destinationType);
		}
		
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if (sourceType == typeof(string)) return true;
			else return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Typing into the grid replaces the whole construct: content is re-encoded as UTF-8 and
		/// type is cleared.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			AtomContentConstruct returnValue = new AtomContentConstruct();

			returnValue.content = new UTF8Encoding().GetBytes((string) value);
			returnValue.type = null;

			// The characters that need escaping in XML are stripped, and any change means the text
			// holds markup. For example, "a<b" becomes "ab" and sets mode to escaped, while
			// "plain" is unchanged and leaves mode null.
			string valueMinus = ((string) value).Replace("<", "");
			valueMinus = valueMinus.Replace(">", "");
			valueMinus = valueMinus.Replace("&", "");
			valueMinus = valueMinus.Replace("\"", "");
			valueMinus = valueMinus.Replace("'", "");

			if (valueMinus != (string) value) returnValue.mode = "escaped";
			else returnValue.mode = null;
			
			return returnValue;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(value, attributes);

			// The listed names come first in this order; any other properties follow
			// alphabetically.
			return collection.Sort(new string[] {"Type", "Mode", "Content"});
		}
	}
}
