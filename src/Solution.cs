/*
 * Holds the settings of one syndication solution so a property grid can edit them. Each public
 * property wraps a public lowercase field, and its attributes set the category, description,
 * default and editor the grid shows. SolutionConverter orders the properties when the object is
 * expanded. The folder editors supply values for OutputPath and FTPPath, and Clone copies every
 * setting. Only OutputPath's setter checks its input itself.
 */
using System;
using System.ComponentModel;

namespace Syndication_Studio {
	
	/// <summary>
	/// The grid selects Title first, and the type converter makes the object expandable with its
	/// properties in SolutionConverter's order.
	/// </summary>
	[DefaultProperty("Title")]		// property that will be descriptive in a list
	[TypeConverter(typeof(SolutionConverter))]	// used to expand the listing in the grid
	public class Solution {

		/// <summary>
		/// The letter prefixes on the category names make a grid that sorts categories
		/// alphabetically list them from A to E.
		/// </summary>
		[
		CategoryAttribute("A. Web Site Information"),
		DescriptionAttribute("This is the title for this solution.\nFor example:  Example Online Magazine News Feeds")
		]
		public string Title { get { return title; } set { title = value; } }
		/// <summary>
		/// Backing fields stay public beside their properties, and other code reads them directly,
		/// as FTPPathEditor does with the FTP fields.
		/// </summary>
		public string title;

		[
		CategoryAttribute("A. Web Site Information"),
		DescriptionAttribute("This is the path on the web where all the feeds for this solution will be located.  It is paramount that this URL is correct, and that the feeds for this solution will be located at this URL.\nFor example:  http://www.example-online-magazine.com/syndicated/")
		]
		public string BaseURL { get { return baseurl; } set { baseurl = value; } }
		public string baseurl;

		/// <summary>
		/// The grid shows and sets a language name, but only the integer id is kept in the language
		/// field; the getter looks the name up in SpecNSLangTags.names by that id, and the setter
		/// turns the chosen name back into an id with GetIDFromName.
		/// </summary>
		[
		DescriptionAttribute("This specifies the default language of channels in this solution. Channels that do not specify a language will specify the solution's language, if present."),
		DefaultValue("None Specified"),
		CategoryAttribute("A. Web Site Information"),
		TypeConverter(typeof(LanguageNamesList))
		]
		public string Language { get { return SpecNSLangTags.names[language]; } set { language = SpecNSLangTags.GetIDFromName(value); } }

		[
		CategoryAttribute("A. Web Site Information"),
		DescriptionAttribute("This is the any copyright or rights information to be placed in each syndicated news feed.\nFor example:  Copyright 2004 by Example Online Magazine. All Rights Reserved.")
		]
		public string Copyright {	get { return copyright; } set { copyright = value; }  }
		public string copyright;
		/// <summary>
		/// Language id behind the Language property; a new solution starts at 0, whichever name
		/// that index holds.
		/// </summary>
		public int language;

		[
		CategoryAttribute("B. Author Information"),
		DescriptionAttribute("This is the name of the author of content contained in this solution.\nFor example:  Joe Smith, Editor-in-Chief, Example Online Magazine")
		]
		public string Name { get { return name; } set { name = value; } }
		public string name;

		[
		CategoryAttribute("B. Author Information"),
		DescriptionAttribute("This is the e-mail of the author of content contained in this solution.\nFor example:  joe.smith@example-online-magazine.com")
		]
		public string Email { get { return email; } set { email = value; } }
		public string email;

		/// <summary>
		/// LocalFolderEditor returns the folder picked in its browser, and that value still goes
		/// through the existence check in the setter below.
		/// </summary>
		[
		CategoryAttribute("D. Solution Output"),
		DescriptionAttribute("This determines where on your computer you would like to store the output (including News Feeds, Channels and OPML Directories) from this solution when it is published."),
		Editor(typeof(LocalFolderEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string OutputPath { 
			get { return outputpath; } 
			set { 
				// Null or an empty string clears the output folder. Any other text must name an
				// existing directory; otherwise IOException is thrown and outputpath keeps its old
				// value. For example, a folder that has since been deleted is refused.
				if (value == null || value == "" || System.IO.Directory.Exists(value))
					outputpath = value; 
				else throw new System.IO.IOException("The folder entered could not be found.");
			}  
		}
		public string outputpath;
		
		/// <summary>
		/// Each DefaultValue matches its field's initializer, so the grid treats a new solution's
		/// values as defaults and Reset restores that same value; changing only one of the two
		/// breaks this.
		/// </summary>
		[
		DefaultValue(true),
		CategoryAttribute("C. Formats to Produce"),
		DescriptionAttribute("Set to true to produce Atom feeds, or false if you would not like to produce Atom feeds.")
		]
		public bool Atom { get { return generateatom; } set { generateatom = value; }  }
		public bool generateatom = true;

		[
		DefaultValue(true),
		CategoryAttribute("C. Formats to Produce"),
		DescriptionAttribute("Set to true to produce RSS 1 feeds, or false if you would not like to produce RSS 1 feeds.")
		]
		public bool RSS1 { get { return generaterss1;	} set {	generaterss1 = value; } }
		public bool generaterss1 = true;

		[
		DefaultValue(true),
		CategoryAttribute("C. Formats to Produce"),
		DescriptionAttribute("Set to true to produce RSS 2 feeds, or false if you would not like to produce RSS 2 feeds.")
		]
		public bool RSS2 { get { return generaterss2; } set { generaterss2 = value; } }
		public bool generaterss2 = true;

		[
		DefaultValue(true),
		CategoryAttribute("C. Formats to Produce"),
		DescriptionAttribute("Set to true to produce an OPML Directory of all your channels, or false if you would not like to produce an OPML Directory.")
		]
		public bool OPML { get { return generateopml; } set { generateopml = value; } }
		public bool generateopml = true;

		[
		DefaultValue(true),
		CategoryAttribute("D. Solution Output"),
		DescriptionAttribute("If this is property is set to true, and the GenerateOPML property is set to true, then an OPML file will be generated for each syndication format you are generating.  Otherwise, the only OPML file generated will contain entries for each syndication format (not recommended).")
		]
		public bool SeparateOPMLFormats { get { return separateopmlformats; } set { separateopmlformats = value; } }
		public bool separateopmlformats = true;

		[
		DefaultValue(15),
		CategoryAttribute("D. Solution Output"),
		DescriptionAttribute("You should not publish every available entry in your feeds, just a certain amount of the most recent entries.  The recommended number is 15.  Change this value to set another limit.")
		]
		public int EntryLimit { get { return entrylimit; } set { entrylimit = value; }  }
		public int entrylimit = 15;

		/// <summary>
		/// The attribute default must be exactly the same text as the emptycontent initializer, or
		/// a new solution shows this message as changed.
		/// </summary>
		[
		DefaultValue("There is currently no content available in this feed.  Please check back again later."), 
		CategoryAttribute("D. Solution Output"), 
		DescriptionAttribute("All Syndication Formats require that each feed/channel contain at least one entry.  Therefore, if one of your channels contains no entries, I am going to place an entry in it explaining that there is currently no content and asking the reader to check back later.  Use this property to change that message should it be needed."),
		Editor(typeof(MarkupEditor), typeof(System.Drawing.Design.UITypeEditor)),
		TypeConverter(typeof(MarkupConverter))
		]
		public string EmptyContent { get { return emptycontent; } set { emptycontent = value; }  }
		public string emptycontent = "There is currently no content available in this feed.  Please check back again later.";

		[
		CategoryAttribute("E. FTP Publishing"),
		DefaultValue(false),
		DescriptionAttribute("If this property is set to true, the Solution Publisher will invoke the FTP sub-system to publish the output of the solution on-line once it has been produced.")
		]
		public bool PublishViaFTP { get { return publishviaftp; } set { publishviaftp = value; }  }
		public bool publishviaftp = false;

		[
		CategoryAttribute("E. FTP Publishing"),
		DefaultValue(null),
		DescriptionAttribute("This property is used to locate the remote FTP server.  It could be the URL of your web site, an IP Address, or something other name given to you by your hosting provider.")
		]
		public string FTPServer { get { return ftpserver; } set { ftpserver = value; }  }
		public string ftpserver;

		/// <summary>
		/// Port 21 is the standard FTP control port; the setter stores any int, including 0 or
		/// negative values.
		/// </summary>
		[
		CategoryAttribute("E. FTP Publishing"),
		DefaultValue(21),
		DescriptionAttribute("This property determines the port on which the connection will be raised with the remote server.  The default value of this property is almost always appropriate.")
		]
		public int FTPPort { get { return ftpport; } set {	ftpport = value; }  }
		public int ftpport = 21;

		[
		CategoryAttribute("E. FTP Publishing"),
		DefaultValue(null),
		DescriptionAttribute("FTP requires a username.  This property determines the username to be sent to the FTP server.")
		]
		public string FTPUsername { get { return ftpusername; } set { ftpusername = value; }  }
		public string ftpusername;

		[
		CategoryAttribute("E. FTP Publishing"),
		DefaultValue(null),
		DescriptionAttribute("FTP usually requires a password.  This property determines the password to be sent to the FTP server.")
		]
		public string FTPPassword { get { return ftppassword; } set { ftppassword = value; } }
		public string ftppassword;

		/// <summary>
		/// FTPPathEditor does not connect with the instance being edited. It uses the ftpserver,
		/// ftpusername, ftppassword and ftpport fields of whatever object is in its static target,
		/// so target must be set to this Solution first. If the connection fails, FTPPath keeps its
		/// old value.
		/// </summary>
		[
		CategoryAttribute("E. FTP Publishing"),
		DefaultValue(null),
		DescriptionAttribute("This property determines where on the remote server's file system the feeds will be placed.  Fill in the FTPServer, FTPPort, FTPUsername and FTPPassword properties appropriately and then click '...' to set this property with a Browse For Folder dialog (easier)."),
		Editor(typeof(FTPPathEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string FTPPath { get { return ftppath; } set { ftppath = value; }  }
		public string ftppath;
	
		/// <summary>
		/// MemberwiseClone makes a shallow copy, but every field is a string, int or bool. Strings
		/// are shared yet immutable, so editing the copy never changes the original.
		/// </summary>
		public Solution Clone() {
			return (Solution)this.MemberwiseClone();
		}
	}

	/// <summary>
	/// Names left out of the sort list, such as EmptyContent and SeparateOPMLFormats, come after
	/// the listed properties.
	/// </summary>
	public class SolutionConverter : ExpandableObjectConverter {
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pd = TypeDescriptor.GetProperties(value, attributes);
			return pd.Sort(new string[] {"Title", "BaseURL", "Language", "Copyright", "Name", "Email", "Atom", "RSS1", "RSS2", "OPML", "OutputPath", "EntryLimit", "PublishViaFTP", "FTPServer", "FTPPort", "FTPUsername", "FTPPassword", "FTPPath"});
		}
	}
}
