/*
 * Models one OPML outline entry for editing in a property grid. It holds the display text, the
 * feed title and description, and the feed and homepage URLs. A type and version pair is shown as
 * a single Format label. All fields are strings, so the memberwise Clone is independent of the
 * original.
 */
using System;
using System.ComponentModel;

namespace Syndication_Studio
{
	[DefaultProperty("Text"), TypeConverter(typeof(OPMLOutlineConverter))]
	public class OPMLOutline	// See http://www.opml.org/spec
	{
		public string text;
		public string title;
		public string description;
		/// <summary>
		/// Together, type and version encode the feed format; Format lists the pairs in use.
		/// </summary>
		public string type;
		public string version;
		public string xmlUrl;
		public string htmlUrl;
		
		[Category("A. Directory Entry"), Description("This specifies text associated with this entry in the directory.")]
		[DefaultValue(null)]
		public string Text {
			get { return text; }
			set { text = value; }
		}

		[Category("B. Feed Information"), Description("This specifies the title of the feed or group of feeds.")]
		[DefaultValue(null)]
		public string Title {
			get { return title; }
			set { title = value; }
		}
		[Category("B. Feed Information"), Description("This specifies the description of the feed.")]
		[DefaultValue(null)]
		public string Description {
			get { return description; }
			set { description = value; }
		}
		[Category("B. Feed Information"), Description("This specifies which format the indicated feed is in.")]
		[TypeConverter(typeof(FeedTypesList))]
		[DefaultValue("No format specified")]
		public string Format {
			get {
				// Only type "rss" looks at version: "RSS" gives RSS 1, "RSS2" gives RSS 2, and
				// anything else gives the non-specific label. Any type other than "rss" or "atom"
				// shows as no format.
				if (type != null) {
					if (type == "rss") {
						if (version == "RSS") return "RSS 1";
						else if (version == "RSS2") return "RSS 2";
						else return "RSS (Non-specific version)";
					}
					else if (type == "atom") return "Atom";
					else return "No format specified";
				}
				else return "No format specified";
			}
			set {
				// Each label sets both fields; for example, "RSS 2" gives type "rss" and version
				// "RSS2". Any unmatched label, "No format specified" included, clears both fields.
				if (value == "Atom") { type = "atom"; version = null; }
				else if (value == "RSS 1") { type = "rss"; version = "RSS"; }
				else if (value == "RSS 2") { type = "rss"; version = "RSS2"; }
				else if (value == "RSS (Non-specific version)") { type = "rss"; version = null; }
				else { type = null; version = null; }
			}
		}
		[Category("B. Feed Information"), Description("This specifies the URL for the feed itself.")]
		[DefaultValue(null)]
		public string XML {
			get { return xmlUrl; }
			set { xmlUrl = value; }
		}
		[Category("B. Feed Information"), Description("This specifies the URL of the feed's homepage.")]
		[DefaultValue(null)]
		public string HTML {
			get { return htmlUrl; }
			set { htmlUrl = value; }
		}
		public OPMLOutline Clone() {
			return (OPMLOutline) this.MemberwiseClone();
		}
	}

	public class OPMLOutlineConverter : ExpandableObjectConverter {
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(value, attributes);

			return collection.Sort(new string[] { "Text", "Title", "Description", "Format", "XML", "HTML" });
		}
	}
}
