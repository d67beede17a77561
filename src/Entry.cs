/*
 * Holds one syndication entry's data in public fields, wrapped by properties that a property grid
 * can edit. Attributes on those properties set the grid's lettered category groups and help text,
 * and give Content a custom converter and editor. Each new entry gets a random guid when it is
 * built, and GenerateGUID can issue a new one later. EntryConverter makes an entry expandable in
 * the grid and shows its properties in a fixed order.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Syndication_Studio
{
	/// <summary>
	/// An RSS 2.0 Entry
	/// </summary>
	[DefaultProperty("Title")]
	[TypeConverter(typeof(EntryConverter))]
	public class Entry
	{	
		public string title;
		public string link;

		/// <summary>
		/// Starts as an empty string to match the DefaultValue("") on Content, so an untouched
		/// entry shows as unmodified in the grid.
		/// </summary>
		public string content = "";

		/// <summary>
		/// Stamped with the local time when the entry is created, so a new entry defaults to now.
		/// </summary>
		public DateTime date = DateTime.Now;
		
		public string guid;

		public string authorname;
		public string authoremail;
		public string authorurl;

		public string category;

		/// <summary>
		/// Matches the DefaultValue(false) on Draft, so only entries set to true show as changed.
		/// </summary>
		public bool draft = false;

		/// <summary>
		/// Each entry has its own generator, used only to build guid values.
		/// </summary>
		Random random = new Random();
		
		public Entry()
		{
			// Every new entry gets a guid at once, so guid is not null after construction.
			GenerateGUID();
		}

		public void GenerateGUID()
		{
			// Next's upper bound is exclusive, so each draw falls between 111111111 and 999999998
			// and is always nine digits. The guid is the fixed prefix followed by 18 digits, e.g.
			// draws 123456789 and 987654321 give the prefix plus "123456789987654321".
			guid = "http://solution-entry-guid/" 
				+ random.Next(111111111, 999999999).ToString()
				+ random.Next(111111111, 999999999).ToString();
		}

		[Description("This is the title of the entry.\nFor example:  Google Adds Wireless Froogle Searching")]
		[Category("A. Required")]
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		[Description("This is a link to one of two things: (1) an HTML rendering of this entry, or (2) a web page relevant to the content of this entry.  If you leave this value blank, it will be automatically propagated from the parent channel.\nFor example:  http://www.researchbuzz.org/archives/001491.shtml")]
		[Category("B. Automatic")]
		public string Link
		{
			get { return link; }
			set { link = value; }
		}

		[Description("This is the content of entry.  This may be a short summary of the content of the entry, or the full-blown content of the entry (this is to your preference as the publisher).\nFor example:  ResearchBuzz reports, “Google Labs has announced the addition of Wireless Froogle, another product of Google Labs. If you have an WML-enabled phone you can try it out at http://labs.google.com/frooglewml.html.”")]
		[TypeConverter(typeof(MarkupConverter))]
		[Editor(typeof(MarkupEditor), typeof(UITypeEditor))]
		[DefaultValue("")]
		[Category("A. Required")]
		public string Content
		{
			get { return content; }
			set { content = value; }
		}

		[Description("This is the date and time the entry is published.")]
		[Category("A. Required")]
		public DateTime Date
		{
			get { return date; }
			set { date = value; }
		}

		[Category("C. Optional")]
		[Description("You may specify the name of an alternate author for this entry if you didn't create it yourself.")]
		public string AuthorName
		{
			get { return authorname; }
			set { authorname = value; }
		}

		[Category("C. Optional")]
		[Description("You may specify the e-mail address of an alternate author for this entry if you didn't create it yourself.")]
		public string AuthorEmail
		{
			get { return authoremail; }
			set { authoremail = value; }
		}

		[Category("C. Optional")]
		[Description("You may specify a link to the homepage or website of an alternate author for this entry if you didn't create it yourself.")]
		public string AuthorURL
		{
			get { return authorurl; }
			set { authorurl = value; }
		}

		[Category("C. Optional")]
		[Description("You may specify a category under which this entry belongs.  There is no defined set of categories, you may make up your own.\nFor example:  Educational News")]
		public string Category
		{
			get { return category; }
			set { category = value; }
		}

		[Description("If this value is set to true, data in this entry will be saved as a part of the solution, but will be excluded when the solution is published.")]
		[DefaultValue(false)]
		[Category("D. Editing")]
		public bool Draft
		{
			get { return draft; }
			set { draft = value; }
		}

		public Entry Clone()
		{
			// This is a shallow copy, so the clone keeps the same guid and shares the same Random
			// instance as the source.
			return((Entry)this.MemberwiseClone());
		}
	}

	public class EntryConverter : ExpandableObjectConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// The eight named properties come first, in this order. Sort then places any property
			// not listed, such as Draft, after them in alphabetical order.
			return TypeDescriptor.GetProperties(value, attributes).Sort(new string[] {
				              "Title",
				              "Link", 
				              "Content",
				              "Date",
				              "AuthorName",
				              "AuthorEmail",
				              "AuthorURL",
				              "Category" } );

		}//GetProperties
	}//class EntryConverter

}//namespace Syndication_Studio
