using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Drawing.Design;


namespace Syndication_Studio {
	/// <summary>
	/// Upload profile saved by XmlSerializer; the fields carry the data, while the properties are
	/// XmlIgnore so each value is written only once.
	/// </summary>
	[DefaultProperty("Title")]		// property that will be descriptive in a list
	[TypeConverter(typeof(FTPConfigurationConverter))]	// used to expand the listing in the grid
	[XmlType]
	public class FTPConfiguration {

		/// <summary>
		/// The serializer writes these public fields; renaming one changes the element name and
		/// stops older saved files from loading into it.
		/// </summary>
		[XmlElement]
		public string	title;
		[XmlElement]
		public string	server;
		[XmlElement]
		public int		port = 21;
		[XmlElement]
		public string	username;
		[XmlElement]
		public string	password;
		[XmlElement]
		public string	path;
		[XmlElement]
		public string	filename;
		[XmlElement]
		public int		entrylimit = 15;

		[
		Category("Attributes"),
		Description("This property allows you to assign a name to this configuration."),
		XmlIgnore
		]
		public string Title {
			get { return title; }
			set { title = value; }
		}
	
		[
		Category("Connection"),
		Description("Specify the FTP server to connect to."),
		XmlIgnore
		]
		public string Server {
			get { return server; }
			set { server = value; }
		}
		
		[
		Category("Connection"),
		Description("Specify which port to connect to the FTP server on."),
		DefaultValue(21),
		XmlIgnore
		]
		public int Port {
			get { return port; }
			set { port = value; }
		}
		
		[
		Category("Connection"),
		Description("FTP servers require a username.  Specify it using this property."),
		XmlIgnore
		]
		public string Username {
			get { return username; }
			set { username = value; }
		}

		[
		Category("Connection"),
		Description("Most FTP servers require a password.  Specify it using this property."),
		XmlIgnore
		]
		public string Password {
			get { return password; }
			set { password = value; }
		}

		[
		Category("Transfer"),
		Description("Determines where on the remote server's file system the file will be uploaded."),
		Editor(typeof(FTPPathEditor), typeof(System.Drawing.Design.UITypeEditor)),
		XmlIgnore
		]
		public string Path {
			get { return path; }
			set { path = value; }
		}

		[
		Category("Transfer"),
		Description("Determines the filename the file will have on the remote server."),
		XmlIgnore
		]
		public string FileName {
			get { return filename; }
			set { filename = value; }
		}

		[
		Category("Transfer"),
		Description("How many of the most recent entries to transfer; use 0 to specify all entries."),
		DefaultValue(15),
		XmlIgnore
		]
		public int EntryLimit {
			get { return entrylimit; }
			set { entrylimit = value; }
		}		
		
	}


	/// <summary>
	/// Expands a profile in the grid and fixes the order of its properties.
	/// </summary>
	public class FTPConfigurationConverter : ExpandableObjectConverter {

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pd = TypeDescriptor.GetProperties(value, attributes);
			return pd.Sort(new string[] {"Title", "Server", "Port", "Username", "Password", "Path", "FileName", "EntryLimit"});
		}
	}

	/// <summary>
	/// Opens a remote folder browser that logs in with the connection settings of whatever object
	/// target points to.
	/// </summary>
	public class FTPPathEditor : UITypeEditor {

		/// <summary>
		/// Static and set by the caller before editing; the editor reads connection details from
		/// here, not from context.Instance, so it must point at the object being edited. If it is
		/// neither a Solution nor an FTPConfiguration, the value comes back unchanged.
		/// </summary>
		public static object			target;			// generic target object

		private IWindowsFormsEditorService	edSvc = null;	// service to open windows forms editor

		protected virtual void SetEditorProps(string editingInstance, string editor) {
			editor = editingInstance;
		}

		// this method shows the form and does a lot of the work
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {

			if (context != null && context.Instance != null && provider != null) {

				// get the service we'll use to show the form
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// if edSvc isn't null then we're cool
				if (edSvc != null) {

					// set up the browse for folder dialog
					fFTPBrowseForFolder		browser = new fFTPBrowseForFolder();
					// The browser is shown and refreshed before Setup connects so progress is
					// visible; it is hidden again before ShowDialog, which cannot be called on a
					// form that is already visible. Mono's ShowDialog disables every open form, this
					// one too once it has been shown, so it is enabled again as it comes up.
					browser.VisibleChanged += delegate { browser.Enabled = true; };
					browser.Show();
					browser.Refresh();

					// start out with the current path
					browser.remotePath = (string)value;

					// get the options object -- if the target is the solution, things are easy
					if (target is Solution) {

						// Solution options can be whatever, so everything is dereferenced from Solution
						if (browser.Setup(((Solution)target).ftpserver, ((Solution)target).ftpusername, ((Solution)target).ftppassword, ((Solution)target).ftpport)) {

							// connection worked, 
							browser.Hide();

							// show the browse for folder dialog
							if (browser.ShowDialog() == DialogResult.OK) {

								// they clicked OK, so return that value
								value = browser.remotePath;

							} else {

								// they clicked Cancel -- don't return a new path

							}

						} else {

							// couldn't make that connection -- let 'em know
							browser.Hide();
							// On a failed connection the old value is kept and returned.
							MessageBox.Show("The connection to the FTP server failed.\r\n\r\nPlease ensure your FTPServer, FTPUsername, FTPPassword and FTPPort properties contain valid information.", "FTP Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

						}

					} else if (target is FTPConfiguration) {

						if (browser.Setup(((FTPConfiguration)target).server, ((FTPConfiguration)target).username, ((FTPConfiguration)target).password, ((FTPConfiguration)target).port)) {

							// connection worked, 
							browser.Hide();

							// show the browse for folder dialog
							if (browser.ShowDialog() == DialogResult.OK) {

								// they clicked OK, so return that value
								value = browser.remotePath;

							} else {

								// they clicked Cancel -- don't return a new path

							}

						} else {

							// couldn't make that connection -- let 'em know
							browser.Hide();
							MessageBox.Show("The connection to the FTP server failed.\r\n\r\nPlease ensure your Server, Username, Password and Port properties contain valid information.", "FTP Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

						}

					}
					
					browser.Dispose();
				}
			}
			// Returning the incoming value unchanged tells the grid nothing was edited, for
			// example after Cancel or a failed connection.
			return value;
		}
		
		// this determines the kind of editor we need (Drop Down, etc.)
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			if (context != null && context.Instance != null) {
				// Modal puts the '...' button on the grid row; without an instance the base style
				// applies, which offers no button.
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}
	}
}
