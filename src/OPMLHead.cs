/*
 * Holds the head of an OPML directory: title, owner name and e-mail as strings, and created and
 * modified dates kept as text. The date properties convert that text through SpecRFC822 on every
 * read and write. The converter lists the five properties in a fixed order. Clone gives an
 * independent copy because every field is a string.
 */
using System;
using System.ComponentModel;

namespace Syndication_Studio
{
	[DefaultProperty("Title"), TypeConverter(typeof(OPMLHeadConverter))]
	public class OPMLHead
	{
		public string title;
		/// <summary>
		/// These hold the text form of the dates and stay null until a date is set through the
		/// properties.
		/// </summary>
		public string dateCreated;
		public string dateModified;
		public string ownerName;
		public string ownerEmail;

		[DefaultValue(null)]
		[Category("A. General"), Description("This is the title of your directory.")]
		public string Title {
			get { return title; }
			set { title = value; }
		}
		/// <summary>
		/// DefaultValue(null) on a DateTime never matches a real value, so the grid always shows these
		/// dates as changed.
		/// </summary>
		[DefaultValue(null)]
		[Category("B. Dates"), Description("This specifies the date this directory was created.")]
		public DateTime Created {
			get { return SpecRFC822.GetDateTime(dateCreated); }
			set { dateCreated = SpecRFC822.GetString(value); }
		}
		[DefaultValue(null)]
		[Category("B. Dates"), Description("This specifies the date this directory was last modified.")]
		public DateTime Modified {
			get { return SpecRFC822.GetDateTime(dateModified); }
			set { dateModified = SpecRFC822.GetString(value); }
		}

		[DefaultValue(null)]
		[Category("C. Author"), Description("This specifies the name of the person who owns this directory.")]
		public string Name {
			get { return ownerName; }
			set { ownerName = value; }
		}
		[DefaultValue(null)]
		[Category("C. Author"), Description("This specifies the e-mail address of the person who owns this directory.")]
		public string Email {
			get { return ownerEmail; }
			set { ownerEmail = value; }
		}
		public OPMLHead Clone () {
			return (OPMLHead) this.MemberwiseClone();
		}
	}

	public class OPMLHeadConverter : ExpandableObjectConverter {
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(value, attributes);

			// Name and Email are listed last to follow the dates, matching the category order A,
			// B, C.
			return collection.Sort(new string[] { "Title", "Created", "Modified", "Name", "Email" });
		}
	}
}
