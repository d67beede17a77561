using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Syndication_Studio
{
	/// <summary>
	/// This object stores important settings for the application
	/// </summary>
	public class Settings
	{
		/// FormPosition Collection (Top, Left, Width, Height) ///
		public string Top;
		public string Left;
		public string Width;
		public string Height;
		public string SplitPosition;
		public string UIState;

		/// FormPosition Collection - Markup Editor (Top, Left, Width, Height) ///
		public string EditorMarkupTop;
		public string EditorMarkupLeft;
		public string EditorMarkupWidth;
		public string EditorMarkupHeight;
		public string EditorMarkupUIState;

		/// FormPosition Collection - Editor Preview (Tab) ///
		public string EditorMarkupTab;

		/// Generator ///
		public string Generator = "Sample Vendor Syndication Studio 2004";
		
		/// Windows State ///
		public System.Windows.Forms.FormWindowState WindowState = System.Windows.Forms.FormWindowState.Normal;
		public System.Windows.Forms.FormWindowState EditorMarkupWindowState = System.Windows.Forms.FormWindowState.Normal;

		/// Style
		public string Style = "Visual Studio 2005";

		/// MIME Types ///
		[XmlArray]
		[XmlArrayItem("MIMEType", typeof(MimeType))]
		public System.Collections.ArrayList MIMETypes = new System.Collections.ArrayList();

		/// FTP Configurations ///
		[XmlArray]
		[XmlArrayItem("FTPConfiguration", typeof(FTPConfiguration))]
		public System.Collections.ArrayList FTPConfigurations = new System.Collections.ArrayList();

		/// Open URL MRU List ///
		public System.Collections.ArrayList OpenURLMRI = new System.Collections.ArrayList();

		/// Open Feed MRU List ///
		[XmlArray]
		[XmlArrayItem("file", typeof(string))]
		public System.Collections.ArrayList RecentFeeds = new System.Collections.ArrayList();

		/// Open Files MRU List ///
		[XmlArray]
		[XmlArrayItem("file", typeof(string))]
		public System.Collections.ArrayList RecentDirectories = new System.Collections.ArrayList();

		/// Open Solution List ///
		[XmlArray]
		[XmlArrayItem("file", typeof(string))]
		public System.Collections.ArrayList RecentSolutions = new System.Collections.ArrayList();

		/// XmlNamespace Collection ///
		private XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();

		/// Tips of the day ///

		/// <summary>
		/// Value to determine if tips are shown
		/// </summary>
		public bool ShowTips = true;
		/// <summary>
		/// Value to determine the current tip number
		/// </summary>
		public int CurrentTip = 0;
		/// <summary>
		/// Value to determine if the validator automatically shows when editing
		/// </summary>
		public bool AutoShowValidator = true;

		/// <summary>
		/// Collection of tips to be shown
		/// </summary>
		[XmlIgnore]
		public System.Collections.ArrayList Tips = new System.Collections.ArrayList();

		/// Misc Options ///
		/// <summary>
		/// Determines if dates for othercontent are dynamic
		/// </summary>
		public bool DynamicDates = true;

		/// FTP Web Configurations
		public string FtpAccountInfo = String.Empty;
		public bool FtpAllocate = false;
		public int FtpBlockSize = 8196;
		public FTPFileType FtpFileType = FTPFileType.ASCII;
		public int FtpTimeout = 30000;
		public FTPTransferType FtpTransferType = FTPTransferType.Passive;

		/// Updater ///
		public DateTime LastUpdateCheck = DateTime.Now;
		public bool RemindAboutUpdates = true;

		/// Editor Theme ///
		[XmlIgnore]
		public System.Drawing.Color EditForegroundColor = System.Drawing.SystemColors.WindowText;
		[XmlIgnore]
		public System.Drawing.Color EditBackgroundColor = System.Drawing.SystemColors.Window;
		[XmlIgnore]
		public System.Drawing.Color EditLineColor = System.Drawing.SystemColors.ControlLight;
		[XmlIgnore]
        public System.Drawing.Color EditHelpColor = System.Drawing.SystemColors.Control;
		[XmlIgnore]
		public System.Drawing.Color EditHelpTextColor = System.Drawing.SystemColors.WindowText;

		/// <summary>
		/// This string stands in for the XmlIgnore colour field when saving. Known colours save
		/// their name and any other colour its ARGB value in hex, as Color.Name gives them.
		/// </summary>
		public string ForegroundColor
		{
			get
			{
				return this.EditForegroundColor.Name;
			}
			set
			{
				// Any name except the one compared here replaces the colour. That one name leaves
				// the current colour unchanged.
				if (System.Drawing.Color.FromName(value) != System.Drawing.Color.FromName("ff0080ff"))
				{
					this.EditForegroundColor = ColorFromName(value);
				}
			}
		}
		public string BackgroundColor
		{
			get
			{
				return this.EditBackgroundColor.Name;
			}
			set
			{
				if (System.Drawing.Color.FromName(value) != System.Drawing.Color.FromName("ff0080ff"))
				{					
					this.EditBackgroundColor = ColorFromName(value);
				}
			}
		}
		public string LineColor
		{
			get
			{
				return this.EditLineColor.Name;
			}
			set
			{
				if (System.Drawing.Color.FromName(value) != System.Drawing.Color.FromName("ff0080ff"))
				{
					this.EditLineColor = ColorFromName(value);
				}
			}
		}
		public string HelpColor
		{
			get
			{
				return this.EditHelpColor.Name;
			}
			set
			{
				if (System.Drawing.Color.FromName(value) != System.Drawing.Color.FromName("ff0080ff"))
				{
					this.EditHelpColor = ColorFromName(value);
				}
			}
		}
		public string HelpTextColor
		{
			get
			{
				return this.EditHelpTextColor.Name;
			}
			set
			{
				if (System.Drawing.Color.FromName(value) != System.Drawing.Color.FromName("ff0080ff"))
				{
					this.EditHelpTextColor = ColorFromName(value);
				}
			}
		}
		public bool AutoMaximize = true;
		public bool InsertAhead = true;

		/// <summary>
		/// Turns a saved colour name back into its colour: a known name, or else an ARGB hex value
		/// such as "ff0080c8".
		/// </summary>
		private static System.Drawing.Color ColorFromName(string name)
		{
			System.Drawing.Color color = System.Drawing.Color.FromName(name);
			return color.IsKnownColor ? color : System.Drawing.Color.FromArgb(int.Parse(name, System.Globalization.NumberStyles.HexNumber));
		}


		/// <summary>
		/// XML Serializer for settings type
		/// </summary>
		private static XmlSerializer serializer = new XmlSerializer(typeof(Settings));

		public Settings()
		{
			// Mapping the empty prefix to the empty namespace stops the serializer from writing
			// xsi and xsd declarations on the root.
			namespaces.Add("","");
		}

		/// <summary>
		/// Serialize this object and easily save to disk
		/// </summary>
		public void Save()
		{
			// FileMode.Create overwrites any existing settings.xml. The file always sits beside
			// the executable, so that folder must be writable.
			System.IO.FileStream stream = new System.IO.FileStream(new FileInfo(System.Windows.Forms.Application.ExecutablePath).DirectoryName + @"\settings.xml", FileMode.Create);

			try
			{
				serializer.Serialize(stream, this, namespaces);
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Deserialize a file and easily load to memory
		/// </summary>
		/// <returns></returns>
		public static Settings Load()
		{
			Settings settings;
			// Load settings
			string f = new FileInfo(System.Windows.Forms.Application.ExecutablePath).DirectoryName + @"\settings.xml";
			if (System.IO.File.Exists(f))
			{
				System.IO.FileStream stream = new System.IO.FileStream(f, FileMode.Open);
				// Errors here are not caught, so an unreadable settings.xml throws out of Load
				// instead of falling back to defaults.
				try
				{
					settings = (Settings)serializer.Deserialize(stream);
				}
				finally
				{
					stream.Close();
				}
			}
			else
			{
				// With no file, every field keeps its initializer, so LastUpdateCheck starts at
				// the current time.
				settings = new Settings();
			}

			// Load Tips
			string g = new FileInfo(System.Windows.Forms.Application.ExecutablePath).DirectoryName + @"\tips.xml";
			if (System.IO.File.Exists(g))
			{
				XmlTextReader reader = new XmlTextReader(g);
				// A null resolver keeps DTDs and external entities in tips.xml from being fetched.
				reader.XmlResolver = null;

				XmlDocument doc = new XmlDocument();
				try
				{
					doc.Load(reader);
				}
				finally
				{
					reader.Close();
				}

				// Only a root element named tips is read. Any other root leaves Tips empty.
				XmlNode tips = doc["tips"];
				if (tips != null)
				{
					foreach (XmlNode subNode in tips.ChildNodes)
					{
						// InnerXml keeps any markup inside a tip as text. Tips is XmlIgnore, so
						// this list is rebuilt on every load and never written back.
						settings.Tips.Add(subNode.InnerXml);
					}
				}
			}

			return settings;
		}

		public Settings Clone()
		{
			// This is a shallow copy. The ArrayLists, such as the recent-file and FTP lists, are
			// shared with the original, so changing one changes the other. Colours and other value
			// fields are copied.
			Settings clone = (Settings)this.MemberwiseClone();

			return clone;
		}
	}
}
