/*
 * Holds one channel's editable values and presents them in a property grid. Public properties wrap
 * public fields, their attributes group them into lettered categories, and ChannelConverter sets
 * their display order. The constructor generates a random identifier, and SetupEmptyContent
 * creates a second identifier plus a timestamp. Language is stored as an index into
 * SpecNSLangTags.names and shown by name.
 */
using System;
using System.ComponentModel;

namespace Syndication_Studio
{
	[TypeConverter(typeof(ChannelConverter))]
	[DefaultProperty("Title")]
	public class Channel
	{
		public string title;
		public string link;
		public string description;
		public string guid;
		/// <summary>
		/// Index into SpecNSLangTags.names. The Language property converts between this index and a
		/// display name, and a new channel starts at index 0.
		/// </summary>
		public int language;
		/// <summary>
		/// Stays at DateTime.MinValue until something assigns it.
		/// </summary>
		public DateTime date;
		public bool draft = false;
		/// <summary>
		/// Stays null, and emptycontentdate stays at DateTime.MinValue, until SetupEmptyContent
		/// runs; the constructor does not call it.
		/// </summary>
		public string emptycontentguid;
		public DateTime emptycontentdate;
		/// <summary>
		/// Each channel owns its own generator, shared by both identifier methods. Clone's
		/// memberwise copy makes the copy point at this same instance.
		/// </summary>
		private Random random = new Random();

		public Channel()
		{
			GenerateGUID();
		}

		public void GenerateGUID()
		{
			// Random.Next excludes its upper bound, so each draw lies in 111111111..999999998. D9
			// therefore never pads, and the result is the prefix followed by exactly 18 digits.
			guid = "http://solution-channel-guid/" + String.Format("{0:D9}{1:D9}", random.Next(111111111, 999999999), random.Next(111111111, 999999999));
		}

		public void SetupEmptyContent()
		{
			// Uses the same two-draw scheme as GenerateGUID but a different prefix, so entry
			// identifiers are told apart from channel identifiers.
			emptycontentguid = "http://solution-entry-guid/" + String.Format("{0:D9}{1:D9}", random.Next(111111111, 999999999), random.Next(111111111, 999999999));
			emptycontentdate = System.DateTime.Now;
		}

		/// <summary>
		/// The letter prefixes on the category names order the groups in the grid, because
		/// categories are listed alphabetically.
		/// </summary>
		[CategoryAttribute("A. Required"), Description("This is the title of the channel.\nFor example:  Top Technology News")]
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		[CategoryAttribute("B. Automatic"), Description("This is the link to the homepage of this channel.  If you leave this value blank, it will be automatically propagated from the parent solution's BaseURL property.\nFor example:  http://www.example-online-magazine.com/toptechnews/")]
		public string Link
		{
			get
			{
				return link;
			}
			set
			{
				link = value;
			}
		}

		[CategoryAttribute("A. Required"), Description("This is a short description of the channel.\nFor example:  Offering all the important news about technology from Example Online Magazine.")]
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		[CategoryAttribute("B. Automatic"), DescriptionAttribute("This is the date the channel was last updated.  Leave this blank and Syndication Studio will automatically set it to an appropriate value when the solution is published.")]
		public DateTime Date
		{
			get
			{
				return date;
			}
			set
			{
				date = value;
			}
		}

		[CategoryAttribute("B. Automatic"), TypeConverter(typeof(LanguageNamesList)), Description("This specifies the default language of this channel. Channels that do not specify a language will specify the solution's language, if present."), DefaultValue("None Specified")]
		public string Language
		{
			get
			{
				// Reads the name at the stored index; an index outside the bounds of names throws
				// IndexOutOfRangeException.
				return SpecNSLangTags.names[language];
			}
			set
			{
				// Stores whatever index GetIDFromName returns for the chosen display name.
				language = SpecNSLangTags.GetIDFromName(value);
			}
		}

		[CategoryAttribute("C. Editing"), Description("If this value is set to true, data in this channel will be saved as a part of the solution, but will be excluded when the solution is published."), DefaultValue(false)]
		public bool Draft
		{
			get
			{
				return draft;
			}
			set
			{
				draft = value;
			}
		}

		/// <summary>
		/// Makes a shallow copy. The clone keeps the same guid and the same Random until
		/// GenerateGUID is called on it.
		/// </summary>
		public Channel Clone()
		{
			return (Channel)this.MemberwiseClone();
		}
	}

	public class ChannelConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Sort(string[]) puts the listed properties first, in the given order, and the rest, such
		/// as Draft, after them in alphabetical order.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes);
			return properties.Sort(new string[] {"Title", "Link", "Description", "Date", "Language"});
		}
	}
}
