// Dart.PowerTCP.Ftp: a small replacement for the PowerTCP FTP component, written from the
// program's callers (fFTPBrowseForFolder, fFTPPublisher, fFTPTransfer). It does real transfers
// through System.Net.FtpWebRequest, one connection per command, and keeps the current working
// directory itself.
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;

namespace Dart.PowerTCP.Ftp
{
	public delegate void ListEventHandler(object sender, ListEventArgs e);
	public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
	public delegate void FtpProgressEventHandler(object sender, FtpProgressEventArgs e);

	/// <summary>
	/// The callers spell Ascii and Ebcdic two ways; each pair is one value.
	/// </summary>
	public enum FileType
	{
		Ascii,
		ASCII = Ascii,
		Binary,
		Ebcdic,
		EBCDIC = Ebcdic
	}

	/// <summary>
	/// Both names are the one command that changes the working directory.
	/// </summary>
	public enum FtpCommand
	{
		ChangeDir,
		ChangeWorkingDirectory = ChangeDir
	}

	public enum EntryType
	{
		File,
		Directory
	}

	public class ListEntry
	{
		private string name;
		private EntryType type;

		internal ListEntry(string name, EntryType type)
		{
			this.name = name;
			this.type = type;
		}

		public string Name
		{
			get { return name; }
		}

		public EntryType Type
		{
			get { return type; }
		}
	}

	public class ListEventArgs : EventArgs
	{
		private ArrayList listing;
		private Exception exception;

		internal ListEventArgs(ArrayList listing, Exception exception)
		{
			this.listing = listing;
			this.exception = exception;
		}

		/// <summary>
		/// The ListEntry items, or null when the listing failed.
		/// </summary>
		public ArrayList Listing
		{
			get { return listing; }
		}

		public Exception Exception
		{
			get { return exception; }
		}
	}

	public class InvokeEventArgs : EventArgs
	{
		private Exception exception;

		internal InvokeEventArgs(Exception exception)
		{
			this.exception = exception;
		}

		public Exception Exception
		{
			get { return exception; }
		}
	}

	public class FtpProgressEventArgs : EventArgs
	{
		private long position;

		internal FtpProgressEventArgs(long position)
		{
			this.position = position;
		}

		/// <summary>
		/// Bytes transferred so far.
		/// </summary>
		public long Position
		{
			get { return position; }
		}
	}

	public class Connection
	{
		private bool doEvents;

		/// <summary>
		/// Stored only: every command runs to its end on the calling thread.
		/// </summary>
		public bool DoEvents
		{
			get { return doEvents; }
			set { doEvents = value; }
		}
	}

	public class Ftp : Component
	{
		// A Unix listing line: type and permissions, links, owner, group (some servers leave it
		// out), size, month, day, time or year, name.
		private static Regex unixLine = new Regex(@"^(.)\S*\s+\d+\s+\S+\s+(\S+\s+)?\d+\s+\S+\s+\S+\s+\S+\s(.*)$");

		private Connection connection = new Connection();
		// The current working directory, asked of the server on first use.
		private string directory;

		public event ListEventHandler EndList;
		public event FtpProgressEventHandler Progress;
#pragma warning disable 67
		/// <summary>
		/// Raised by nothing: Invoke runs to its end on the calling thread and throws on failure.
		/// </summary>
		public event InvokeEventHandler EndInvoke;
#pragma warning restore 67

		public Ftp()
		{
			Server = "";
			ServerPort = 21;
			Username = "";
			Password = "";
			Account = "";
			Passive = true;
			FileType = FileType.Binary;
			Timeout = 30000;
			BlockSize = 8192;
			ClientDataPort = "";
			ProgressSize = 8192;
		}

		public Ftp(IContainer container) : this()
		{
			container.Add(this);
		}

		public string Server { get; set; }
		public int ServerPort { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
		/// <summary>Stored only: FtpWebRequest cannot send ACCT.</summary>
		public string Account { get; set; }
		/// <summary>Passive (PASV) or active (PORT) data connections.</summary>
		public bool Passive { get; set; }
		/// <summary>Binary transfers as TYPE I; Ascii and Ebcdic both as TYPE A.</summary>
		public FileType FileType { get; set; }
		/// <summary>Milliseconds allowed for connecting and for each read or write.</summary>
		public int Timeout { get; set; }
		/// <summary>Bytes read or written at a time.</summary>
		public int BlockSize { get; set; }
		/// <summary>Stored only: FtpWebRequest cannot send ALLO.</summary>
		public bool Allocate { get; set; }
		/// <summary>Stored only: FtpWebRequest picks the local data port.</summary>
		public string ClientDataPort { get; set; }
		/// <summary>Progress is raised each time at least this many more bytes are through.</summary>
		public int ProgressSize { get; set; }
		/// <summary>
		/// EndList is raised through this when it is an ISynchronizeInvoke, otherwise on the
		/// thread that called BeginList.
		/// </summary>
		public object Editor { get; set; }

		public Connection Connection
		{
			get { return connection; }
		}

		public string GetDirectory()
		{
			if (directory == null)
			{
				// The reply reads like: 257 "/home/web" is the current directory.
				string reply = Run("ftp://" + Server + ":" + ServerPort + "/", WebRequestMethods.Ftp.PrintWorkingDirectory, null, null);
				directory = reply.Substring(reply.IndexOf('"') + 1, reply.LastIndexOf('"') - reply.IndexOf('"') - 1);
			}
			return directory;
		}

		/// <summary>
		/// Changes the working directory (both commands are ChangeDir). The folder is listed to
		/// check that it exists; the result is the server's reply.
		/// </summary>
		public object Invoke(FtpCommand command, string argument)
		{
			string path = FullPath(argument);
			string reply = Run(Url(path, true), WebRequestMethods.Ftp.ListDirectory, null, delegate(Stream s) { new StreamReader(s).ReadToEnd(); });
			directory = path;
			return reply;
		}

		/// <summary>
		/// Lists the working directory. full is not needed: the listing is always the full one.
		/// </summary>
		public ArrayList List(string mask, bool full)
		{
			return List(GetDirectory(), mask);
		}

		/// <summary>
		/// Lists the working directory on a worker thread and raises EndList with the result.
		/// </summary>
		public void BeginList(string mask, bool full, object state)
		{
			string folder = directory;
			ISynchronizeInvoke editor = Editor as ISynchronizeInvoke;
			SynchronizationContext context = SynchronizationContext.Current;
			ThreadPool.QueueUserWorkItem(delegate
			{
				ListEventArgs e;
				try
				{
					e = new ListEventArgs(List(folder != null ? folder : GetDirectory(), mask), null);
				}
				catch (Exception ex)
				{
					e = new ListEventArgs(null, ex);
				}
				if (editor != null)
					editor.BeginInvoke(new ListEventHandler(OnEndList), new object[] { this, e });
				else if (context != null)
					context.Post(delegate { OnEndList(this, e); }, null);
				else
					OnEndList(this, e);
			});
		}

		public void Get(string remote, string local)
		{
			Run(Url(FullPath(remote), false), WebRequestMethods.Ftp.DownloadFile, null, delegate(Stream s)
			{
				using (FileStream file = File.Create(local))
					Copy(s, file);
			});
		}

		public void Put(Stream stream, string remote)
		{
			Run(Url(FullPath(remote), false), WebRequestMethods.Ftp.UploadFile, delegate(Stream s) { Copy(stream, s); }, null);
		}

		/// <summary>
		/// Each command closes its own connection, so only the working directory is forgotten.
		/// </summary>
		public void Close()
		{
			directory = null;
		}

		private void OnEndList(object sender, ListEventArgs e)
		{
			if (EndList != null)
				EndList(sender, e);
		}

		private ArrayList List(string folder, string mask)
		{
			string text = null;
			Run(Url(folder, true), WebRequestMethods.Ftp.ListDirectoryDetails, null, delegate(Stream s) { text = new StreamReader(s).ReadToEnd(); });

			Regex pattern = new Regex("^" + Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
			ArrayList entries = new ArrayList();
			foreach (string line in text.Split('\n'))
			{
				Match m = unixLine.Match(line.TrimEnd('\r'));
				if (!m.Success)
					continue;
				string name = m.Groups[3].Value;
				if (name == "." || name == ".." || !pattern.IsMatch(name))
					continue;
				entries.Add(new ListEntry(name, m.Groups[1].Value == "d" ? EntryType.Directory : EntryType.File));
			}
			return entries;
		}

		/// <summary>
		/// The absolute form of a path, which is taken from the working directory unless it starts
		/// with "/": "..", "." and empty parts are worked out, so "/web//news/" gives "/web/news".
		/// </summary>
		private string FullPath(string path)
		{
			string joined = path.StartsWith("/") ? path : GetDirectory() + "/" + path;
			ArrayList parts = new ArrayList();
			foreach (string part in joined.Split('/'))
			{
				if (part == "..")
				{
					if (parts.Count > 0)
						parts.RemoveAt(parts.Count - 1);
				}
				else if (part != "" && part != ".")
					parts.Add(part);
			}
			return "/" + string.Join("/", (string[])parts.ToArray(typeof(string)));
		}

		/// <summary>
		/// The URL of an absolute path. "%2F" starts the path at the server's root rather than at
		/// the login directory; a directory's URL ends with "/".
		/// </summary>
		private string Url(string path, bool isDirectory)
		{
			string[] parts = path.Substring(1).Split('/');
			for (int i = 0; i < parts.Length; i++)
				parts[i] = Uri.EscapeDataString(parts[i]);
			return "ftp://" + Server + ":" + ServerPort + "/%2F" + string.Join("/", parts) + (isDirectory ? "/" : "");
		}

		/// <summary>
		/// Sends one command on a connection of its own: upload writes the data to send, download
		/// reads the data that comes back. Returns the server's last reply; a failure the server
		/// reports is thrown with the reply as its message.
		/// </summary>
		private string Run(string url, string method, Action<Stream> upload, Action<Stream> download)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
			request.Method = method;
			request.Credentials = new NetworkCredential(Username, Password);
			request.Proxy = null;
			request.KeepAlive = false;
			request.UsePassive = Passive;
			request.UseBinary = FileType == FileType.Binary;
			request.Timeout = Timeout;
			request.ReadWriteTimeout = Timeout;
			try
			{
				if (upload != null)
				{
					using (Stream stream = request.GetRequestStream())
						upload(stream);
				}
				using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
				{
					if (download != null)
					{
						using (Stream stream = response.GetResponseStream())
							download(stream);
					}
					return response.StatusDescription.Trim();
				}
			}
			catch (WebException e)
			{
				FtpWebResponse response = e.Response as FtpWebResponse;
				if (response == null || response.StatusDescription == null || response.StatusDescription.Trim() == "")
					throw;
				throw new WebException(response.StatusDescription.Trim(), e, e.Status, response);
			}
		}

		private void Copy(Stream from, Stream to)
		{
			byte[] buffer = new byte[BlockSize];
			long position = 0;
			long reported = 0;
			int count;
			while ((count = from.Read(buffer, 0, buffer.Length)) > 0)
			{
				to.Write(buffer, 0, count);
				position += count;
				if (position - reported >= ProgressSize && Progress != null)
				{
					reported = position;
					Progress(this, new FtpProgressEventArgs(position));
				}
			}
		}
	}
}
