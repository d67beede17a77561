/*
 * Runs the desktop editor for OPML directories, RSS 1 and RSS 2 channels, Atom feeds and solution
 * documents, each shown as an MDI child window of one main form. Main first settles trial and
 * registration state kept in small encoded files, then shows a splash screen, builds the main
 * window and runs the message loop, clearing two work folders before and after. Menu, toolbar and
 * context-menu handlers test the active child's type and forward to it. Open reads the root
 * element to choose the child type, and Save and SaveAs keep the recent-file lists in the shared
 * static settings. Cut, copy and paste share one static tree node across documents, translating
 * feed items between formats, and the conversion wizard reuses that same copy-and-paste path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Microsoft.VisualBasic;

namespace Syndication_Studio
{
	public partial class fMain : System.Windows.Forms.Form
	{
		// Private', Protected', and Public' Instance Members
		public fFindandReplace fr = null;
		/// <summary>
		/// Source tree of a running conversion, and null at all other times. While it is set, copy
		/// takes this tree's selected node without further checks, and paste proceeds even when the
		/// focused control is not a tree.
		/// </summary>
		TreeView conv = null;
		/// <summary>
		/// Each filter is a run of description|pattern pairs. SaveAs picks the one that matches the
		/// active document type.
		/// </summary>
		private const string OPMLFileFilter = "OPML Files|*.opml; *.xml|XML Files|*.xml|All Files|*.*";
		private const string RSS1FileFilter = "RSS 1 Files|*.rdf; *.xml|XML Files|*.xml|All Files|*.*";
		private const string RSS2FileFilter = "RSS 2 Files|*.rss; *.xml|XML Files|*.xml|All Files|*.*";
		private const string AtomFileFilter = "Atom Files|*.atom; *.atm; *.xml|XML Files|*.xml|All Files|*.*";
		private const string SolutionFileFilter = "Syndication Studio Solution Files|*.sss; *.xml|XML Files|*.xml|All Files|*.*";
		private TD.SandBar.ToolBarContainer leftSandBarDock;
		private TD.SandBar.ToolBarContainer rightSandBarDock;
		private TD.SandBar.ToolBarContainer bottomSandBarDock;
		private TD.SandBar.ToolBarContainer topSandBarDock;
		public TD.SandBar.MenuBarItem mnuFile;
		private TD.SandBar.MenuBarItem mnuHelp;
		private TD.SandBar.MenuButtonItem mnuFileExit;
		private TD.SandBar.MenuButtonItem mnuHelpAbout;
		public TD.SandBar.SandBarManager sandBarManager;
		private TD.SandBar.MenuBar menuBar;
		private TD.SandBar.MenuButtonItem mnuHelpContents;
		private TD.SandBar.MenuButtonItem mnuHelpIndex;
		private TD.SandBar.MenuButtonItem mnuHelpSearch;
		private System.Windows.Forms.ImageList ilImages;
		private TD.SandBar.MenuButtonItem mnuFileNew;
		private TD.SandBar.MenuBarItem mnuWindow;
		private TD.SandBar.MenuButtonItem mnuWindowCascade;
		private TD.SandBar.MenuButtonItem mnuWindowTileHorizontal;
		private TD.SandBar.MenuButtonItem mnuTileVertical;
		private TD.SandBar.MenuBarItem mnuEdit;
		public TD.SandBar.MenuButtonItem mnuEditCut;
		public TD.SandBar.MenuButtonItem mnuEditCopy;
		public TD.SandBar.MenuButtonItem mnuEditPaste;
		private TD.SandBar.MenuButtonItem mnuFileOpen;
		public TD.SandBar.MenuButtonItem mnuFileSave;
		private TD.SandBar.MenuButtonItem cmdHelpOntheWeb;
		private TD.SandBar.MenuButtonItem mnuFilePreferences;
		private TD.SandBar.MenuBarItem mnuView;
		private TD.SandBar.MenuButtonItem mnuViewShowToolbar;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebGaltaLor;
		public TD.SandBar.MenuButtonItem mnuEditDelete;
		public TD.SandBar.MenuButtonItem mnuEditSelectAll;
		private TD.SandBar.MenuButtonItem mnuFileOpenURL;
		private TD.SandBar.MenuButtonItem mnuFileNewRSS2;
		private TD.SandBar.MenuButtonItem mnuFileNewAtom;
		private TD.SandBar.MenuButtonItem mnuFileNewRSS1;
		private TD.SandBar.DropDownMenuItem dmnuNew;
		private TD.SandBar.MenuButtonItem dmnuNewAtom;
		private TD.SandBar.MenuButtonItem dmnuNewRSS1;
		private TD.SandBar.MenuButtonItem dmnuNewRSS2;
		private TD.SandBar.ButtonItem buttonItem2;
		private TD.SandBar.ButtonItem cmdOpenURL;
		private TD.SandBar.ToolBar tbStandard;
		private TD.SandBar.ButtonItem cmdSave;
		private TD.SandBar.ButtonItem cmdCut;
		private TD.SandBar.ButtonItem cmdCopy;
		private TD.SandBar.ButtonItem cmdPaste;
		private TD.SandBar.MenuButtonItem mnuFileNewOPML;
		private TD.SandBar.MenuButtonItem dmnuNewOPML;
		public TD.SandBar.MenuButtonItem mnuFileClose;
		public TD.SandBar.MenuButtonItem mnuFileCloseAll;
		private TD.SandBar.MenuButtonItem mnuHelpDynamicHelp;
		private TD.SandBar.MenuButtonItem mnuHelpTechSupport;
		public TD.SandBar.MenuButtonItem mnuInsertNewEntry;
		private TD.SandBar.ToolBar tbInsertion;
		public TD.SandBar.ButtonItem cmdInsertNewEntry;
		private TD.SandBar.MenuButtonItem mnuViewShowInsertion;
		private TD.SandBar.ButtonItem cmdDelete;
		private System.Windows.Forms.SaveFileDialog sfdSave;
		private System.Windows.Forms.OpenFileDialog ofdOpen;
		public TD.SandBar.ContextMenuBarItem cmOPML;
		public TD.SandBar.MenuButtonItem cmOPMLInsertNewEntry;
		public TD.SandBar.MenuButtonItem cmOPMLDeleteEntry;
		public TD.SandBar.MenuButtonItem mnuInsertNewContent;
		public TD.SandBar.MenuButtonItem mnuInsertNewContributor;
		public TD.SandBar.MenuButtonItem mnuInsertNewLink;
		private TD.SandBar.ButtonItem cmdInsertNewContent;
		private TD.SandBar.ButtonItem cmdInsertNewContributor;
		private TD.SandBar.ButtonItem cmdInsertNew;
		public TD.SandBar.MenuButtonItem mnuInsertNewCategory;
		public TD.SandBar.MenuButtonItem mnuInsertNewEnclosure;
		private TD.SandBar.ButtonItem cmdInsertNewCategory;
		private TD.SandBar.ButtonItem cmdInsertNewEnclosure;
		public TD.SandBar.ContextMenuBarItem cmRSS2;
		private TD.SandBar.MenuButtonItem cmRSS2InsertNewEntry;
		public TD.SandBar.MenuButtonItem cmRSS2InsertNewCategory;
		public TD.SandBar.MenuButtonItem cmRSS2InsertNewEnclosure;
		public TD.SandBar.MenuButtonItem cmRSS2Delete;
		public TD.SandBar.ContextMenuBarItem contextMenuBarItem1;
		private TD.SandBar.MenuButtonItem menuButtonItem1;
		public TD.SandBar.MenuButtonItem menuButtonItem2;
		public TD.SandBar.MenuButtonItem cmOPMLOpenFeed;
		public TD.SandBar.MenuButtonItem cmOPMLOpenHTML;
		public TD.SandBar.ContextMenuBarItem cmAtom;
		public TD.SandBar.MenuButtonItem cmAtomInsertNewEntry;
		public TD.SandBar.MenuButtonItem cmAtomInsertNewContent;
		public TD.SandBar.MenuButtonItem cmAtomInsertNewContributor;
		public TD.SandBar.MenuButtonItem cmAtomInsertNewLink;
		public TD.SandBar.MenuButtonItem cmAtomDelete;
		public TD.SandBar.MenuButtonItem mnuEditAtomContent;
		private TD.SandBar.ButtonItem cmdEditAtomContent;
		public TD.SandBar.MenuButtonItem cmAtomEditContent;
		private TD.SandBar.MenuButtonItem mnuFileNewSolution;
		private TD.SandBar.MenuButtonItem dmnuNewSolution;
		public TD.SandBar.MenuButtonItem cmOPMLCut;
		public TD.SandBar.MenuButtonItem cmOPMLCopy;
		public TD.SandBar.MenuButtonItem cmOPMLPaste;
		public TD.SandBar.MenuButtonItem cmRSS2Cut;
		public TD.SandBar.MenuButtonItem cmRSS2Copy;
		public TD.SandBar.MenuButtonItem cmRSS2Paste;
		public TD.SandBar.MenuButtonItem cmAtomCut;
		public TD.SandBar.MenuButtonItem cmAtomCopy;
		public TD.SandBar.MenuButtonItem cmAtomPaste;
		private TD.SandBar.ToolBar tbTools;
		private TD.SandBar.ButtonItem cmdWindowCascade;
		private TD.SandBar.ButtonItem cmdWindowTileHorizontal;
		private TD.SandBar.ButtonItem cmdWindowTileVertical;
		private TD.SandBar.MenuButtonItem mnuViewShowTools;
		private TD.SandBar.MenuBarItem mnuTools;
		public TD.SandBar.MenuButtonItem mnuToolsConversionWizard;
		private TD.SandBar.ButtonItem cmdConversionWizard;
		private TD.SandBar.MenuBarItem mnuInsert;
		public TD.SandBar.MenuButtonItem mnuInsertNewChannel;
		private TD.SandBar.ButtonItem cmdInsertNewChannel;
		public TD.SandBar.ContextMenuBarItem cmSolution;
		public TD.SandBar.MenuButtonItem cmSolutionCut;
		public TD.SandBar.MenuButtonItem cmSolutionCopy;
		public TD.SandBar.MenuButtonItem cmSolutionPaste;
		public TD.SandBar.MenuButtonItem cmSolutionDelete;
		public TD.SandBar.MenuButtonItem cmSolutionInsertNewEntry;
		public TD.SandBar.MenuButtonItem cmSolutionInsertNewChannel;
		public TD.SandBar.MenuButtonItem menuButtonItem10;
		public TD.SandBar.MenuButtonItem mnuToolsSolutionPublisher;
		private TD.SandBar.ButtonItem cmdToolsSolutionPublisher;
		private TD.SandBar.MenuButtonItem mnuHelpRegister;
		public TD.SandBar.MenuButtonItem cmSolutionPublishSolution;
		public TD.SandBar.MenuButtonItem mnuFileSaveAs;
		private TD.SandBar.MenuButtonItem mnuHelpTechSupportHomepage;
		private TD.SandBar.MenuButtonItem mnuHelpTechSupportFora;
		private TD.SandBar.MenuButtonItem mnuHelpTechSupportForaGeneral;
		private TD.SandBar.MenuButtonItem mnuHelpTechSupportForaUsability;
		private TD.SandBar.MenuButtonItem mnuHelpTechSupportForaFeatureRequests;
		private TD.SandBar.MenuButtonItem mnuHelpTechSupportForaSpecifications;
		private TD.SandBar.MenuButtonItem mnuHelpTechSupportForaErrorsandBugs;
		private TD.SandBar.MenuButtonItem mnuHelpTechSupportEmail;
		private TD.SandBar.MenuButtonItem mnuHelpTechSupportPhone;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebResources;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebFormatSpecs;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebResourcesLockergnome;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebResourcesFeedValidator;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebResourcesAtomEnabled;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebGaltaLorHomepage;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebGaltaLorNews;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebGaltaLorProducts;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebGaltaLorStore;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebGaltaLorSupport;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebGaltaLorDownloads;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebFormatSpecsRSS1;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebFormatSpecsRSS2;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebFormatSpecsAtom;
		private TD.SandBar.MenuButtonItem mnuHelpOntheWebFormatSpecsOPML;
		private TD.SandBar.ButtonItem cmdSpecificationValidator;
		public TD.SandBar.MenuButtonItem mnuToolsFTPPublisher;
		private TD.SandBar.ButtonItem cmdFTPPublisher;
		private TD.SandBar.MenuButtonItem mnuFileRecentFeeds;
		private TD.SandBar.MenuButtonItem mnuFileRecentSolutions;
		private TD.SandBar.MenuButtonItem mnuFileRecentDirectories;
		public TD.SandBar.MenuButtonItem mnuToolsSpecificationValidator;
		private TD.SandBar.MenuButtonItem mnuHelpTipoftheDay;
		private TD.SandBar.MenuButtonItem mnuViewShowStatusBar;
		private TD.SandBar.ToolBar tbStatus;
		public TD.SandBar.LabelItem lblStatus;
		public TD.SandBar.MenuButtonItem cmOPMLAlphabetizeChildren;
		private TD.SandBar.MenuButtonItem mnuToolsDynamicDates;
		private TD.SandBar.ButtonItem cmdDynamicDates;
		private TD.SandBar.MenuButtonItem mnuHelpCheckforUpdates;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set in Main before the message loop starts. Static helpers such as stat and HelpTopic
		/// reach the window through it, so before that point they must cope with null.
		/// </summary>
		public static fMain wnd = null;
		/// <summary>
		/// Captured once, when the type is initialised. Every trial comparison in Main therefore
		/// uses the same instant, even if startup takes a while.
		/// </summary>
		public static System.DateTime NowTime = System.DateTime.Now;
		/// <summary>
		/// Time of the previous launch, read from its own encoded file. Main compares it with
		/// NowTime to notice a clock that has been set back.
		/// </summary>
		public static System.DateTime LastActive;
		/// <summary>
		/// Start of the trial period. Main forces it to DateTime.MinValue when the clock appears to
		/// have gone backwards, which makes the 14-day test fail.
		/// </summary>
		public static System.DateTime TimeStartedTrial;
		/// <summary>
		/// Stored by Main before the window is built, because fMain_Load reads it. When it is
		/// non-empty, only the first argument is opened.
		/// </summary>
		public static string[] CommandArguments;
		/// <summary>
		/// Clipboard for tree items, shared by all documents. It holds the node itself, not a copy,
		/// so edits made to that node before pasting show up in the pasted result. Paste clones it
		/// each time, so one copy can be pasted many times.
		/// </summary>
		public static TreeNode clipnode = null;
		/// <summary>
		/// Built once from the running product version when the type is initialised.
		/// </summary>
		public static string CreatedWith = "Created with Larkspur Software Syndication Studio 2004 (" + Application.ProductVersion + ") - www.larkspur.example";
		/// <summary>
		/// When true, Main shows a version box and skips installing the ThreadException handler.
		/// Unhandled UI exceptions then reach the default handling instead of the custom dialog.
		/// </summary>
		public static bool DebugMode = false;
		public static fSplash splash;
		/// <summary>
		/// Null until fMain_Load assigns Settings.Load(). Anything that reads it, including the New
		/// methods, FormatPropertyGrid and the save paths, must run after the main window has
		/// loaded.
		/// </summary>
		public static Settings settings;
		public static UpdateInfo updateinfo;
		/// <summary>
		/// Leave handler of the document window entered most recently. DocumentEntered calls it
		/// before it switches to another window.
		/// </summary>
		static EventHandler documentLeave;

		public fMain()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The registration and trial gate runs before any window exists. Two encoded files hold
		/// the trial start and the last-active time. A missing file starts the clock, and a clock
		/// seen moving backwards forces the trial to count as expired. An unregistered user gets
		/// the registration dialog: Cancel quits, and any other close quits only when the trial is
		/// over.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// In debug mode nothing is attached to Application.ThreadException, so exceptions
			// raised on the UI thread reach the debugger.
			if(DebugMode)
			{
				MessageBox.Show(Application.ProductName + " " + Application.ProductVersion + " (DEBUG MODE)");
			}
			else
			{
				// The handler must be attached before Application.Run, so that exceptions from
				// every later UI event go to it.
				Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ThreadException);
			}

			// GetTime returns null only when the file does not exist, which marks a first run. The
			// start time is written through Crypt, and the read at the next line reverses it with
			// Crypt again.
			if(GetTime() == null)
			{
				TimeStartedTrial = NowTime;
				SetTime(Crypt(NowTime.ToString()));
			}
			else
			{
				try
				{
					// Crypt undoes itself for characters below 256, so Crypt(GetTime()) gives back
					// the text that ToString wrote. DateTime.Parse reads it with the current
					// culture.
					TimeStartedTrial = DateTime.Parse(Crypt(GetTime()));
				}
				catch
				{
					// Unreadable stored text restarts the trial from now and rewrites the file,
					// just as a first run does.
					TimeStartedTrial = NowTime;
					SetTime(Crypt(NowTime.ToString()));
				}
			}

			// The last-active file follows the same first-run pattern as the trial-start file
			// above.
			if(GetTime2() == null)
			{
				LastActive = NowTime;
				SetTime2(Crypt(NowTime.ToString()));
			}
			else
			{
				try
				{
					LastActive = DateTime.Parse(Crypt(GetTime2()));
				}
				catch
				{
					// Unlike the trial-start branch, this path does not rewrite the file. The
					// rewrite comes at the next step, unless the clock has gone back.
					LastActive = NowTime;
				}
			}

			// A stored last-active time later than now means the system clock was set back.
			// TimeStartedTrial then becomes MinValue, and the day count at the 14-day check grows
			// to millions. The file is left untouched, so this state lasts until the clock passes
			// the stored time again.
			if(LastActive > NowTime)
			{
				TimeStartedTrial = DateTime.MinValue;
			}
			else
			{
				// Normal case: the current time is recorded as last active for the next launch's
				// comparison.
				SetTime2(Crypt(NowTime.ToString()));
			}

			// Registration is checked before the dialog and again after it, because the dialog can
			// store a new name and code. Only an unregistered copy that is past 14 trial days ends
			// at the second check.
			if(!Registered())
			{
				fRegistration f = new fRegistration();
				DialogResult result = f.ShowDialog();
				// A modal dialog is disposed once it closes, not left to Mono's finalizer thread,
				// where taking it and the message box it owns apart can end the program.
				f.Dispose();
				// Cancel always quits, even when the trial has days left.
				if(result == DialogResult.Cancel)
				{
					return;
				}
				else
				{
					if(!Registered())
					{
						// The days between trial start and now, counted by VB DateDiff. With
						// TimeStartedTrial at MinValue this is far above 14, so startup stops
						// here.
						if(DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Day,TimeStartedTrial,NowTime)>14)
						{
							return;
						}
					}
				}
			}

			// Must be assigned before new fMain(), because its Load handler opens
			// CommandArguments[0].
			CommandArguments = args;

			// Startup
			splash = new fSplash();
			splash.Show();
			splash.Refresh();
			wnd = new fMain();
			// Two work folders beside the executable are removed both before and after the
			// session. Failures are swallowed, so a locked file neither stops startup nor crashes
			// shutdown.
			string p1 = new FileInfo(Application.ExecutablePath).DirectoryName + "\\transfers";
			string p2 = new FileInfo(Application.ExecutablePath).DirectoryName + "\\receives";
			try{if(System.IO.Directory.Exists(p1)){System.IO.Directory.Delete(p1,true);}}catch{}
			try{if(System.IO.Directory.Exists(p2)){System.IO.Directory.Delete(p2,true);}}catch{}
			// Blocks until the main window closes. The cleanup lines after it run only at
			// shutdown.
			Application.Run(wnd);
			try{if(System.IO.Directory.Exists(p1)){System.IO.Directory.Delete(p1,true);}}catch{}
			try{if(System.IO.Directory.Exists(p2)){System.IO.Directory.Delete(p2,true);}}catch{}
		}

		/// <summary>
		/// Compares the stored code with two accepted forms, both derived from the stored name. A
		/// missing name file or code file makes GetRegName or GetRegCode return an empty string,
		/// and the method returns false at once. The first form comes from arithmetic on character
		/// codes and is compared without regard to case. The second comes from KerPlop and is
		/// compared after trimming and uppercasing.
		/// </summary>
		public static bool Registered()
		{
			string name = GetRegName();
			string code = GetRegCode();

			// Catch missing registration information
			if(name == "")
			{
				return false;
			}
			if(code == "")
			{
				return false;
			}

			long asciisum = 0;
			int namecount = 0;
			// Sums the VB Asc code of every character. The count simply equals name.Length.
			for(int i=0;i<name.Length;i++)
			{
				asciisum += (long)Strings.Asc(name[i]);
				namecount++;
			}
			// Computes sum times count, divided by sum plus count, as a double. The result is
			// formatted with ToString, so it may hold a decimal point, an exponent marker or a
			// minus sign, and the next lines remove those.
			string value = (((double)asciisum*(double)namecount)/((double)asciisum+(double)namecount)).ToString();
			value = value.Replace("-","");
			value = value.Replace("E","");
			value = value.Replace("e","");
			value = value.Replace(".","");
			// The stripped digits are padded with zeros on the right, then cut to exactly ten
			// characters. A value printed as 12.5 becomes 125, then 1250000000.
			while(value.Length<10)
			{
				value = value + "0";
			}
			if(value.Length>10)
			{
				value = value.Substring(0,10);
			}
			// value.Length is 10 at this point, so Substring(1) keeps the last nine characters.
			// They are put after a fixed prefix to form the expected code.
			value = "SS2K4-" + value.Substring(value.Length-9);
			if(GetRegCode().ToLower()==value.ToLower())
			{
				return true;
			}

			// This second form gets its own code, which KerPlop derives from a hash of the name.
			if(GetRegCode().Trim().ToUpper()==KerPlop(GetRegName()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Hashes the trimmed, uppercased name with SHA-1 and turns the first five digest
		/// characters into ten hex digits behind a fixed prefix. Each digit is put at the front of
		/// the output, so the string comes out reversed. A character 0x4A gives "4", then "A4". A
		/// next character 0x3F makes it "F3A4".
		/// </summary>
		public static string KerPlop(string name)
		{
			System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
			System.Security.Cryptography.SHA1Managed sha = new System.Security.Cryptography.SHA1Managed();
			// The 20 hash bytes are decoded with ASCIIEncoding, and every resulting character is
			// then treated as one value for the nibble split below.
			string digest = enc.GetString(sha.ComputeHash(enc.GetBytes(name.Trim().ToUpper())));
			string output = "";
			foreach(char c in digest.ToCharArray())
			{
				// The high nibble c/16 maps 0 to 9 onto '0' to '9' (48 upward) and 10 to 15 onto
				// 'A' to 'F' (65 upward).
				if(c/16 < 10)
				{
					output = (char)(48+(c/16)) + output;
				}
				else
				{
					output = (char)(65+((c/16))-10) + output;
				}
				if(c%16 < 10)
				{
					output = (char)(48+(c%16)) + output;
				}
				else
				{
					output = (char)(65+((c%16))-10) + output;
				}
				// The length grows two at a time, so it reaches 10 after the fifth character. That
				// is the point where the loop stops.
				if(output.Length == 10)
				{
					break;
				}
			}
			return "SS2K4-" + output;
		}

		public static string GetRegName()
		{
			// The registration name lives in a file in the user's local application data folder.
			// It is stored through Crypt, and reading decodes it again.
			if(File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\plosconfig.dll"))
			{
				StreamReader sr = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\plosconfig.dll");
				string key = sr.ReadToEnd();
				sr.Close();
				return Crypt(key);
			}
			else
			{
				// A missing file yields an empty string, which Registered treats as not
				// registered.
				return "";
			}
		}

		public static void SetRegName(string name)
		{
			// append is false, so the file is replaced, not added to.
			StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\plosconfig.dll",false);
			sw.Write(Crypt(name));
			sw.Close();
		}

		public static string GetRegCode()
		{
			// Same storage scheme as the name, in a different file of the same folder.
			if(File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\solpdata.ocx"))
			{
				StreamReader sr = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\solpdata.ocx");
				string key = sr.ReadToEnd();
				sr.Close();
				return Crypt(key);
			}
			else
			{
				return "";
			}
		}

		public static void SetRegCode(string code)
		{
			StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\solpdata.ocx",false);
			sw.Write(Crypt(code));
			sw.Close();
		}

		/// <summary>
		/// Returns the text still encoded. Main applies Crypt itself. The null result for a missing
		/// file is what Main uses to detect a first run.
		/// </summary>
		public static string GetTime()
		{
			if(File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\tclxmanif.dll"))
			{
				StreamReader sr = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\tclxmanif.dll");
				string key = sr.ReadToEnd();
				sr.Close();
				return key;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Writes the text exactly as given, replacing what was there. The caller must already have
		/// encoded it with Crypt.
		/// </summary>
		public static void SetTime(string time)
		{
			StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\tclxmanif.dll",false);
			sw.Write(time);
			sw.Close();
		}

		/// <summary>
		/// Last-active counterpart of GetTime, in its own file, with the same null result when the
		/// file is missing.
		/// </summary>
		public static string GetTime2()
		{
			if(File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\centrif.ocx"))
			{
				StreamReader sr = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\centrif.ocx");
				string key = sr.ReadToEnd();
				sr.Close();
				return key;
			}
			else
			{
				return null;
			}
		}

		public static void SetTime2(string time)
		{
			StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\centrif.ocx",false);
			sw.Write(time);
			sw.Close();
		}

		/// <summary>
		/// Moves each UTF-16 code unit across the 128 boundary. Units below 128 go up by 128, and
		/// the rest go down by 128. For units below 256 this undoes itself: 'A' (65) becomes 193,
		/// and 193 becomes 65. For units of 256 and above, two passes do not return the original. A
		/// null input gives an empty string, so decoding a missing file does not throw.
		/// </summary>
		public static string Crypt(string data)
		{
			if(data==null)
			{
				return "";
			}
			string output = "";
			for(int i=0;i<data.Length;i++)
			{
				if(data[i]<128)
				{
					output += (char)(data[i]+128);
				}
				else
				{
					output += (char)(data[i]-128);
				}
			}
			return output;
		}

		public static void ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			// Exceptions whose Source is Interop.DHTMLEDLib are dropped without any dialog.
			if(e.Exception.Source=="Interop.DHTMLEDLib")
			{
				return;
			}
			fUnhandledException f = new fUnhandledException();
			f.SetDebugInfo(e.Exception);
			DialogResult result = f.ShowDialog();
			f.Dispose();
			// Only Abort ends the application. Any other result lets the message loop continue
			// after the failed event.
			if(result==DialogResult.Abort)
			{
				Application.Exit();
			}
		}

		/// <summary>
		/// Hands a URL or mail link to the operating system. UseShellExecute lets Windows pick the
		/// default handler for the scheme.
		/// </summary>
		public static void LaunchURL(string url)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo.FileName = url;
			// Mono's shell execute never reaches the desktop's opener, so on Unix xdg-open is named.
			if(Environment.OSVersion.Platform == PlatformID.Unix)
			{
				p.StartInfo.FileName = "xdg-open";
				// The URL is wrapped in quotes, so spaces in it stay one argument to xdg-open.
				p.StartInfo.Arguments = "\"" + url + "\"";
			}
			p.StartInfo.UseShellExecute = true;
			p.StartInfo.RedirectStandardOutput = false;
			p.Start();
		}

		/// <summary>
		/// Switches the main window's document commands over to a document window. Mono raises
		/// Activated and Deactivate for an MDI child only now and then, but a child switched to is
		/// always handed the focus, which it passes on to its active control; its LostFocus then
		/// calls this with its Enter and Leave handlers. The window entered before leaves first.
		/// </summary>
		public static void DocumentEntered(EventHandler enter, EventHandler leave)
		{
			// On the first call no window has been entered yet, so there is no leave handler to
			// run.
			if(documentLeave!=null)
			{
				documentLeave(null, EventArgs.Empty);
			}
			// The new leave handler is stored before enter runs. If the same window enters again,
			// its own leave runs first, then its enter.
			documentLeave = leave;
			enter(null, EventArgs.Empty);
		}

		public static void stat(string text)
		{
			// Calls made before Main assigns wnd are ignored, not failed.
			if(wnd!=null)
			{
				wnd.lblStatus.Text = text;
			}
		}

		/// <summary>
		/// Colours the property grid from the loaded settings, so settings must not be null when
		/// this runs.
		/// </summary>
		public static void FormatPropertyGrid(PropertyGrid target)
		{
			target.ViewBackColor = fMain.settings.EditBackgroundColor;
			target.ViewForeColor = fMain.settings.EditForegroundColor;
			target.LineColor = fMain.settings.EditLineColor;
			target.HelpBackColor = fMain.settings.EditHelpColor;
			target.HelpForeColor = fMain.settings.EditHelpTextColor;
		}

		/// <summary>
		/// Builds a file name from free text, such as a document title. Line breaks become spaces,
		/// and the characters that Windows forbids in file names are removed. "\r\n" is replaced
		/// before "\n", so a CRLF turns into one space, not two. "News: A/B?" becomes "News AB".
		/// </summary>
		public static string MakeFileSafe(string file)
		{
			file = file.Replace("\r\n"," ");
			file = file.Replace("\n"," ");
			file = file.Replace("\\","");
			file = file.Replace("/","");
			file = file.Replace(":","");
			file = file.Replace("*","");
			file = file.Replace("?","");
			file = file.Replace("\"","");
			file = file.Replace("<","");
			file = file.Replace(">","");
			file = file.Replace("|","");
			return file;
		}

		/// <summary>
		/// The numeric values follow declaration order. TranslateNode switches on them.
		/// </summary>
		public enum TranslateFormat
		{
			RSS1 = 0,
			RSS2 = 1,
			Atom = 2
		}

		/// <summary>
		/// Converts one feed item node to another format, for pasting and for the conversion
		/// wizard. A node already in the target format is returned as is, not copied. Otherwise a
		/// new node keeps the text and colour and gets image indices 1 and 2, the entry icons. A
		/// source tag of any other type gives null. Child nodes are carried across only where a
		/// case below rebuilds them.
		/// </summary>
		public static TreeNode TranslateNode(TreeNode source, TranslateFormat format)
		{
			System.Text.UTF8Encoding e = new System.Text.UTF8Encoding();
			TreeNode n;
			switch(format)
			{
				// Conversion to Atom: titles become UTF-8 bytes, with mode "escaped" when AtomMode
				// finds markup characters. An item description becomes a child content node with
				// image index 3, type text/html and escaped mode.
				case TranslateFormat.Atom:
					if(source.Tag is AtomEntry)
					{
						return source;
					}
					else
					{
						n = new TreeNode();
						n.Text = source.Text;
						n.ImageIndex = 1;
						n.SelectedImageIndex = 2;
						n.ForeColor = source.ForeColor;
						AtomEntry ae = new AtomEntry();
						n.Tag = ae;
						if(source.Tag is RSS1Item)
						{
							RSS1Item ri = (RSS1Item)source.Tag;
							if(ri.title!=null && ri.title!="")
							{
								ae.title.content = e.GetBytes(ri.title);
								ae.title.mode = AtomMode(ri.title);
							}
							ae.link = ri.link;
							ae.id = ri.about;
							// RSS 1 dates are copied as strings, with no conversion, into both
							// modified and issued.
							ae.modified = ri.date;
							ae.issued = ri.date;
							ae.author.name = ri.creator;
							if(ri.description != null && ri.description != "")
							{
								TreeNode cTextHTML = new TreeNode();
								cTextHTML.Text = "text/html";
								cTextHTML.ImageIndex = 3;
								cTextHTML.SelectedImageIndex = 3;
								AtomContentConstruct cc = new AtomContentConstruct();
								cTextHTML.Tag = cc;
								if(ri.description != null && ri.description != "")
								{
									cc.content = e.GetBytes(ri.description);
									cc.type = "text/html";
									cc.mode = "escaped";
								}
								n.Nodes.Add(cTextHTML);
							}
							return n;
						}
						else if(source.Tag is RSS2Item)
						{
							RSS2Item ri = (RSS2Item)source.Tag;
							if(ri.title!=null && ri.title!="")
							{
								ae.title.content = e.GetBytes(ri.title);
								ae.title.mode = AtomMode(ri.title);
							}
							ae.link = ri.link;
							ae.id = ri.guid;
							// An RSS 2 pubDate is parsed as RFC 822 and rewritten as a W3C
							// date-time. If parsing fails, the Atom field keeps whatever value the
							// new AtomEntry started with.
							try{ae.modified = SpecW3CDateTime.GetString(SpecRFC822.GetDateTime(ri.pubDate));}catch{}
							try{ae.issued = SpecW3CDateTime.GetString(SpecRFC822.GetDateTime(ri.pubDate));}catch{}
							if(ri.description != null && ri.description != "")
							{
								TreeNode cTextHTML = new TreeNode();
								cTextHTML.Text = "text/html";
								cTextHTML.ImageIndex = 3;
								cTextHTML.SelectedImageIndex = 3;
								AtomContentConstruct cc = new AtomContentConstruct();
								cTextHTML.Tag = cc;
								if(ri.description != null && ri.description != "")
								{
									cc.content = e.GetBytes(ri.description);
									cc.type = "text/html";
									cc.mode = "escaped";
								}
								n.Nodes.Add(cTextHTML);
							}
							return n;
						}
						else
						{
							return null;
						}
					}
				// Conversion to RSS 1. From Atom, the description starts as the summary and is
				// replaced by the first child named text/html that has image index 3. The date is
				// taken from created when it is non-empty, otherwise from modified.
				case TranslateFormat.RSS1:
					if(source.Tag is RSS1Item)
					{
						return source;
					}
					else
					{
						n = new TreeNode();
						n.Text = source.Text;
						n.ImageIndex = 1;
						n.SelectedImageIndex = 2;
						n.ForeColor = source.ForeColor;
						RSS1Item ri = new RSS1Item();
						n.Tag = ri;
						if(source.Tag is AtomEntry)
						{
							AtomEntry ae = (AtomEntry)source.Tag;
							ri.about = ae.id;
							ri.title = e.GetString(ae.title.content);
							ri.link = ae.link;
							ri.description = e.GetString(ae.summary.content);
							foreach(TreeNode cn in source.Nodes)
							{
								if(cn.ImageIndex == 3 && cn.Text == "text/html")
								{
									ri.description = e.GetString(((AtomContentConstruct)cn.Tag).content);
									break;
								}
							}
							ri.creator = ae.author.name;
							if(ae.created!=null && ae.created!="")
							{
								ri.date = ae.created;
							}
							else
							{
								ri.date = ae.modified;
							}
							return n;
						}
						else if(source.Tag is RSS2Item)
						{
							RSS2Item ri2 = (RSS2Item)source.Tag;
							ri.about = ri2.guid;
							ri.title = ri2.title;
							ri.link = ri2.link;
							ri.description = ri2.description;
							ri.creator = ri2.author;
							// The RSS 2 RFC 822 date becomes a W3C string. Parse failures leave
							// the date unset.
							try{ri.date = SpecW3CDateTime.GetString(SpecRFC822.GetDateTime(ri2.pubDate));}catch{}
							ri.source = ri2.source.name;
							// RSS 1 has one subject, so only the first child with image index 3,
							// an RSS 2 category node, supplies it. Other categories and enclosures
							// are left out.
							foreach(TreeNode cn in source.Nodes)
							{
								if(cn.ImageIndex == 3)
								{
									ri.subject = cn.Text;
									break;
								}
							}
							return n;
						}
						else
						{
							return null;
						}
					}
				// Conversion to RSS 2. From Atom, the description follows the same
				// summary-then-content rule as the RSS 1 case. The pubDate is converted from W3C
				// to RFC 822, taken from created and falling back to modified.
				case TranslateFormat.RSS2:
					if(source.Tag is RSS2Item)
					{
						return source;
					}
					else
					{
						n = new TreeNode();
						n.Text = source.Text;
						n.ImageIndex = 1;
						n.SelectedImageIndex = 2;
						n.ForeColor = source.ForeColor;
						RSS2Item ri = new RSS2Item();
						n.Tag = ri;
						if(source.Tag is AtomEntry)
						{
							AtomEntry ae = (AtomEntry)source.Tag;
							ri.title = e.GetString(ae.title.content);
							ri.link = ae.link;
							ri.description = e.GetString(ae.summary.content);
							foreach(TreeNode cn in source.Nodes)
							{
								if(cn.ImageIndex == 3 && cn.Text == "text/html")
								{
									ri.description = e.GetString(((AtomContentConstruct)cn.Tag).content);
									break;
								}
							}
							if(ae.created != null && ae.created != "")
							{
								try{ri.pubDate = SpecRFC822.GetString(SpecW3CDateTime.GetDateTime(ae.created));}catch{}
							}
							else
							{
								try{ri.pubDate = SpecRFC822.GetString(SpecW3CDateTime.GetDateTime(ae.modified));}catch{}
							}
							ri.guid = ae.id;
							return n;
						}
						else if(source.Tag is RSS1Item)
						{
							RSS1Item ri2 = (RSS1Item)source.Tag;
							ri.guid = ri2.about;
							ri.title = ri2.title;
							ri.link = ri2.link;
							ri.description = ri2.description;
							try{ri.pubDate = SpecRFC822.GetString(SpecW3CDateTime.GetDateTime(ri2.date));}catch{}
							ri.source.name = ri2.source;
							// A non-empty RSS 1 subject is rebuilt as one RSS 2 category child
							// node, with image index 3 and the category name equal to the node
							// text.
							if(ri2.subject != null && ri2.subject != "")
							{
								TreeNode cn = new TreeNode();
								cn.Text = ri2.subject;
								cn.ImageIndex = 3;
								cn.SelectedImageIndex = 3;
								RSS2Category cc = new RSS2Category();
								cc.name = cn.Text;
								cn.Tag = cc;
								n.Nodes.Add(cn);
							}
							ri.guid = ri2.link;
							return n;
						}
						else
						{
							return null;
						}
					}
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns "escaped" when the text contains any of &lt; &gt; &amp; " or ', and null
		/// otherwise. "Q&amp;A" gives "escaped", and "News" gives null. The callers store the
		/// result as an Atom construct's mode.
		/// </summary>
		public static string AtomMode(string text)
		{
			string check = text.Replace("<","");
			check = check.Replace(">","");
			check = check.Replace("&","");
			check = check.Replace("\"","");
			check = check.Replace("'","");
			if(check!=text)
			{
				return "escaped";
			}
			return null;
		}

		/// <summary>
		/// The new-document dialog offers radio options, checked in a fixed order, and the first
		/// checked one is created. A result other than OK creates nothing.
		/// </summary>
		public void New()
		{
			fNewDocument f = new fNewDocument();
			if(f.ShowDialog(this)==DialogResult.OK)
			{
				if(f.opSolution.Checked)
				{
					NewSolution();
				}
				else if(f.opAtom.Checked)
				{
					NewAtom();
				}
				else if(f.opRSS1.Checked)
				{
					NewRSS1();
				}
				else if(f.opRSS2.Checked)
				{
					NewRSS2();
				}
				else if(f.opOPML.Checked)
				{
					NewOPML();
				}
			}
		}

		/// <summary>
		/// Every New method follows the same order. MdiParent is set before Show, so the window
		/// opens inside the main form. The maximize preference is applied before the window
		/// appears, and New() fills the document before it becomes visible.
		/// </summary>
		public void NewSolution()
		{
			fSolution f = new fSolution();
			f.MdiParent = this;
			if(settings.AutoMaximize)
			{
				f.WindowState = FormWindowState.Maximized;
			}
			f.New();
			f.Show();
		}

		public void NewAtom()
		{
			fAtom f = new fAtom();
			f.MdiParent = this;
			if(settings.AutoMaximize)
			{
				f.WindowState = FormWindowState.Maximized;
			}
			f.New();
			f.Show();
		}

		public void NewRSS1()
		{
			fRSS1 f = new fRSS1();
			f.MdiParent = this;
			if(settings.AutoMaximize)
			{
				f.WindowState = FormWindowState.Maximized;
			}
			f.New();
			f.Show();
		}

		public void NewRSS2()
		{
			fRSS2 f = new fRSS2();
			f.MdiParent = this;
			if(settings.AutoMaximize)
			{
				f.WindowState = FormWindowState.Maximized;
			}
			f.New();
			f.Show();
		}

		public void NewOPML()
		{
			fOPML f = new fOPML();
			f.MdiParent = this;
			if(settings.AutoMaximize)
			{
				f.WindowState = FormWindowState.Maximized;
			}
			f.New();
			f.Show();
		}

		/// <summary>
		/// The dialog's file name is cleared after each open, so the next Open dialog starts empty.
		/// </summary>
		public void Open()
		{
			if(ofdOpen.ShowDialog(this)==DialogResult.OK)
			{
				Open(ofdOpen.FileName);
				ofdOpen.FileName="";
			}
		}

		/// <summary>
		/// The typed text is passed straight to Open(path). The XmlTextReader there accepts a URL
		/// as well as a file path.
		/// </summary>
		public void OpenURL()
		{
			fOpenURL f = new fOpenURL();
			if(f.ShowDialog(this)==DialogResult.OK)
			{
				Open(f.cmbURL.Text);
			}
			f.Close();
		}

		/// <summary>
		/// Each recent-file menu item carries its full path in Tag, set when the menus are rebuilt.
		/// </summary>
		public void RecentClicked(object sender, EventArgs e)
		{
			TD.SandBar.MenuButtonItem r = (TD.SandBar.MenuButtonItem)sender;
			Open((string)r.Tag);
		}

		/// <summary>
		/// Keeps the list most-recent-first with no duplicates. An existing equal entry, compared
		/// with case, is removed, and the path goes to the front. Adding b to [a, b, c] gives [b,
		/// a, c]. The break follows the Remove, so the foreach never steps over a collection it has
		/// just changed.
		/// </summary>
		public void AddRecentFeed(string path)
		{
			foreach(string rf in settings.RecentFeeds)
			{
				if(rf == path)
				{
					settings.RecentFeeds.Remove(rf);
					break;
				}
			}
			settings.RecentFeeds.Insert(0,path);
			RefreshRecentFeeds();
		}

		/// <summary>
		/// Trims the list to ten entries, then rebuilds the submenu from scratch. Each item gets an
		/// "&amp;n" access key, 0 to 9. An empty list disables the submenu.
		/// </summary>
		public void RefreshRecentFeeds()
		{
			while(settings.RecentFeeds.Count>10)
			{
				settings.RecentFeeds.RemoveAt(10);
			}
			mnuFileRecentFeeds.MenuItems.Clear();
			int n = 0;
			foreach(string rf in settings.RecentFeeds)
			{
				TD.SandBar.MenuButtonItem mnu = new TD.SandBar.MenuButtonItem("&" + n.ToString() + "  " + rf);
				mnu.Tag = rf;
				mnu.Activate  += new EventHandler(RecentClicked);
				mnuFileRecentFeeds.MenuItems.Add(mnu);
				n++;
			}
			mnuFileRecentFeeds.Enabled = (mnuFileRecentFeeds.MenuItems.Count>0);
		}

		/// <summary>
		/// Same most-recent-first rule as the feed list. Open and Save add OPML files here.
		/// </summary>
		public void AddRecentDirectory(string path)
		{
			foreach(string rd in settings.RecentDirectories)
			{
				if(rd == path)
				{
					settings.RecentDirectories.Remove(rd);
					break;
				}
			}
			settings.RecentDirectories.Insert(0,path);
			RefreshRecentDirectories();
		}

		public void RefreshRecentDirectories()
		{
			while(settings.RecentDirectories.Count>10)
			{
				settings.RecentDirectories.RemoveAt(10);
			}
			mnuFileRecentDirectories.MenuItems.Clear();
			int n = 0;
			foreach(string rd in settings.RecentDirectories)
			{
				TD.SandBar.MenuButtonItem mnu = new TD.SandBar.MenuButtonItem("&" + n.ToString() + "  " + rd);
				mnu.Tag = rd;
				mnu.Activate  += new EventHandler(RecentClicked);
				mnuFileRecentDirectories.MenuItems.Add(mnu);
				n++;
			}
			mnuFileRecentDirectories.Enabled = (mnuFileRecentDirectories.MenuItems.Count>0);
		}

		/// <summary>
		/// Same most-recent-first rule. Solutions are kept in their own list.
		/// </summary>
		public void AddRecentSolution(string path)
		{
			foreach(string rs in settings.RecentSolutions)
			{
				if(rs == path)
				{
					settings.RecentSolutions.Remove(rs);
					break;
				}
			}
			settings.RecentSolutions.Insert(0,path);
			RefreshRecentSolutions();
		}

		public void RefreshRecentSolutions()
		{
			while(settings.RecentSolutions.Count>10)
			{
				settings.RecentSolutions.RemoveAt(10);
			}
			mnuFileRecentSolutions.MenuItems.Clear();
			int n = 0;
			foreach(string rs in settings.RecentSolutions)
			{
				TD.SandBar.MenuButtonItem mnu = new TD.SandBar.MenuButtonItem("&" + n.ToString() + "  " + rs);
				mnu.Tag = rs;
				mnu.Activate  += new EventHandler(RecentClicked);
				mnuFileRecentSolutions.MenuItems.Add(mnu);
				n++;
			}
			mnuFileRecentSolutions.Enabled = (mnuFileRecentSolutions.MenuItems.Count>0);
		}

		public void Open(string path)
		{
			Open(path,false);
		}

		/// <summary>
		/// Opens a file or URL by reading up to its first element. The root name picks the editor:
		/// opml, rdf:RDF, rss, feed or solution. Any other root opens nothing and shows no message.
		/// silent suppresses every message box, which is how drag-and-drop opens many files
		/// quietly. The reader is passed to the child's Open already positioned on the root
		/// element.
		/// </summary>
		public void Open(string path, bool silent)
		{
			XmlTextReader xtr = null;
			try
			{
				xtr = new XmlTextReader(path);
				// A null resolver means the reader does not fetch external DTDs or entities named
				// in the file.
				xtr.XmlResolver = null;
				xtr.Read();
				// Skips the XML declaration, comments and whitespace until the root element is
				// reached.
				while(xtr.NodeType != XmlNodeType.Element)
				{
					xtr.Read();
				}
			}
			catch
			{
				if(xtr != null)
				{
					xtr.Close();
				}
				if(!silent)
				{
					MessageBox.Show(this,"The file's format was not understood.\r\nThe file will not be opened.","Invalid Format",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				return;
			}
			// Each branch works the same way. A false result or an exception from the child's Open
			// closes the half-built window and shows a message unless silent is set. Success adds
			// the path to the matching recent list and shows the window.
			if(xtr.Name == "opml")
			{
				fOPML f = new fOPML();
				try
				{
					if(!f.Open(xtr))
					{
						f.Close();
						if(!silent)
						{
							MessageBox.Show(this,"The file indicated it was OPML but was not valid.\r\nThe file will not be opened.","Invalid Format",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}
					else
					{
						AddRecentDirectory(path);
						// A URL fails File.Exists, so FileName stays unset and the caption shows
						// the whole address. A later Save then goes through SaveAs.
						if(File.Exists(path))
						{
							f.FileName = path;
							f.Text = "OPML: " + new FileInfo(path).Name;
						}
						else
						{
							f.Text = "OPML: " + path;
						}
						f.MdiParent = this;
						if(settings.AutoMaximize)
						{
							f.WindowState = FormWindowState.Maximized;
						}
						f.Show();
					}
				}
				catch(Exception ex)
				{
					f.Close();
					if(!silent)
					{
						MessageBox.Show(this,"An error occurred while trying to open this file:\r\n" + ex.Message + "\r\n\r\nThe file will not be opened.","Opening Failed",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
			}
			else if(xtr.Name == "rdf:RDF")
			{
				fRSS1 f = new fRSS1();
				try
				{
					if(!f.Open(xtr))
					{
						f.Close();
						if(!silent)
						{
							MessageBox.Show(this,"The file indicated it was RSS 1 but was not valid.\r\nThe file will not be opened.","Invalid Format",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}
					else
					{
						AddRecentFeed(path);
						if(File.Exists(path))
						{
							f.FileName = path;
							f.Text = "RSS 1: " + new FileInfo(path).Name;
						}
						else
						{
							f.Text = "RSS 1: " + path;
						}
						f.MdiParent = this;
						if(settings.AutoMaximize)
						{
							f.WindowState = FormWindowState.Maximized;
						}
						f.Show();
					}
				}
				catch(Exception ex)
				{
					f.Close();
					if(!silent)
					{
						MessageBox.Show(this,"An error occurred while trying to open this file:\r\n" + ex.Message + "\r\n\r\nThe file will not be opened.","Opening Failed",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
			}
			else if(xtr.Name == "rss")
			{
				fRSS2 f = new fRSS2();
				try
				{
					if(!f.Open(xtr))
					{
						f.Close();
						if(!silent)
						{
							MessageBox.Show(this,"The file indicated it was RSS 2 but was not valid.\r\nThe file will not be opened.","Invalid Format",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}
					else
					{
						AddRecentFeed(path);
						if(File.Exists(path))
						{
							f.FileName = path;
							f.Text = "RSS 2: " + new FileInfo(path).Name;
						}
						else
						{
							f.Text = "RSS 2: " + path;
						}
						f.MdiParent = this;
						if(settings.AutoMaximize)
						{
							f.WindowState = FormWindowState.Maximized;
						}
						f.Show();
					}
				}
				catch(Exception ex)
				{
					f.Close();
					if(!silent)
					{
						MessageBox.Show(this,"An error occurred while trying to open this file:\r\n" + ex.Message + "\r\n\r\nThe file will not be opened.","Opening Failed",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
			}
			else if(xtr.Name == "feed")
			{
				fAtom f = new fAtom();
				try
				{
					if(!f.Open(xtr))
					{
						f.Close();
						if(!silent)
						{
							MessageBox.Show(this,"The file indicated it was Atom but was not valid.\r\nThe file will not be opened.","Invalid Format",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}
					else
					{
						AddRecentFeed(path);
						if(File.Exists(path))
						{
							f.FileName = path;
							f.Text = "Atom: " + new FileInfo(path).Name;
						}
						else
						{
							f.Text = "Atom: " + path;
						}
						f.MdiParent = this;
						if(settings.AutoMaximize)
						{
							f.WindowState = FormWindowState.Maximized;
						}
						f.Show();
					}
				}
				catch(Exception ex)
				{
					f.Close();
					if(!silent)
					{
						MessageBox.Show(this,"An error occurred while trying to open this file:\r\n" + ex.Message + "\r\n\r\nThe file will not be opened.","Opening Failed",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
			}
			else if(xtr.Name == "solution")
			{
				fSolution f = new fSolution();
				try
				{
					if(!f.Open(xtr))
					{
						f.Close();
						if(!silent)
						{
							MessageBox.Show(this,"The file indicated it was Syndication Studio Solution but was not valid.\r\nThe file will not be opened.","Invalid Format",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}
					else
					{
						AddRecentSolution(path);
						if(File.Exists(path))
						{
							f.FileName = path;
							f.Text = "Solution: " + new FileInfo(path).Name;
						}
						else
						{
							f.Text = "Solution: " + path;
						}
						f.MdiParent = this;
						if(settings.AutoMaximize)
						{
							f.WindowState = FormWindowState.Maximized;
						}
						f.Show();
					}
				}
				catch(Exception ex)
				{
					f.Close();
					if(!silent)
					{
						MessageBox.Show(this,"An error occurred while trying to open this file:\r\n" + ex.Message + "\r\n\r\nThe file will not be opened.","Opening Failed",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
			}
			// Reached by every branch, including caught failures and unknown roots, so the reader
			// is always closed.
			xtr.Close();
		}

		/// <summary>
		/// Saves the active document under its current name. A document with no name goes through
		/// SaveAs instead. Feed documents are first validated when AutoShowValidator is on, and
		/// Cancel in the validator aborts the save. On success the path moves to the front of its
		/// recent list and Dirty is cleared. With no active document, or an unknown type, the
		/// result is false.
		/// </summary>
		public bool Save()
		{
			if(this.ActiveMdiChild is fOPML)
			{
				fOPML f = (fOPML)this.ActiveMdiChild;
				if(f.FileName == null)
				{
					return SaveAs();
				}
				else
				{
					if(f.Save(f.FileName))
					{
						AddRecentDirectory(f.FileName);
						f.Dirty = false;
					}
					else
					{
						MessageBox.Show("An error occurred while trying to save the file.","Error Saving",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					return true;
				}
			}
			if(this.ActiveMdiChild is fRSS1)
			{
				fRSS1 f = (fRSS1)this.ActiveMdiChild;
				if(f.FileName == null)
				{
					return SaveAs();
				}
				else
				{
					fValidator v = new fValidator(true);
					// The && stops the check when the setting is off, so DocumentValid runs only
					// when its result can matter.
					if(settings.AutoShowValidator && !v.DocumentValid(f.tvDirectory.Nodes[0]))
					{
						if(v.ShowDialog(this)==DialogResult.Cancel)
						{
							return false;
						}
					}
					if(f.Save(f.FileName))
					{
						AddRecentFeed(f.FileName);
						f.Dirty = false;
					}
					else
					{
						MessageBox.Show("An error occurred while trying to save the file.","Error Saving",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					return true;
				}
			}
			if(this.ActiveMdiChild is fRSS2)
			{
				fRSS2 f = (fRSS2)this.ActiveMdiChild;
				if(f.FileName == null)
				{
					return SaveAs();
				}
				else
				{
					fValidator v = new fValidator(true);
					if(settings.AutoShowValidator && !v.DocumentValid(f.tvDirectory.Nodes[0]))
					{
						if(v.ShowDialog(this)==DialogResult.Cancel)
						{
							return false;
						}
					}
					if(f.Save(f.FileName))
					{
						AddRecentFeed(f.FileName);
						f.Dirty = false;
					}
					else
					{
						MessageBox.Show("An error occurred while trying to save the file.","Error Saving",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					return true;
				}
			}
			if(this.ActiveMdiChild is fAtom)
			{
				fAtom f = (fAtom)this.ActiveMdiChild;
				if(f.FileName == null)
				{
					return SaveAs();
				}
				else
				{
					fValidator v = new fValidator(true);
					if(settings.AutoShowValidator && !v.DocumentValid(f.tvDirectory.Nodes[0]))
					{
						if(v.ShowDialog(this)==DialogResult.Cancel)
						{
							return false;
						}
					}
					if(f.Save(f.FileName))
					{
						AddRecentFeed(f.FileName);
						f.Dirty = false;
					}
					else
					{
						MessageBox.Show("An error occurred while trying to save the file.","Error Saving",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					return true;
				}
			}
			if(this.ActiveMdiChild is fSolution)
			{
				fSolution f = (fSolution)this.ActiveMdiChild;
				if(f.FileName == null)
				{
					return SaveAs();
				}
				else
				{
					if(f.Save(f.FileName))
					{
						AddRecentSolution(f.FileName);
						f.Dirty = false;
					}
					else
					{
						MessageBox.Show("An error occurred while trying to save the file.","Error Saving",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Asks for a file name, then saves. The type branches set the dialog title and filter.
		/// When the document has no name yet, the root node's text, cleaned by MakeFileSafe, is the
		/// suggested name. The empty catch covers a tree with no root. After a successful save the
		/// new name, caption, recent entry and Dirty flag are updated together.
		/// </summary>
		public bool SaveAs()
		{
			if(this.ActiveMdiChild is fOPML)
			{
				fOPML f = (fOPML)this.ActiveMdiChild;
				sfdSave.Title = "Save OPML Feed Directory...";
				sfdSave.Filter = OPMLFileFilter;
				sfdSave.FilterIndex = 0;
				sfdSave.FileName = f.FileName;
				try
				{
					if(sfdSave.FileName==null || sfdSave.FileName=="")
					{
						sfdSave.FileName = MakeFileSafe(f.tvDirectory.Nodes[0].Text);
					}
				}
				catch{}
				if(sfdSave.ShowDialog(this)==DialogResult.OK)
				{
					if(f.Save(sfdSave.FileName))
					{
						AddRecentDirectory(sfdSave.FileName);
						f.FileName = sfdSave.FileName;
						f.Text = "OPML: " + new FileInfo(f.FileName).Name;
						f.Dirty = false;
						return true;
					}
					else
					{
						MessageBox.Show("An error occurred while trying to save the file.","Error Saving",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			if(this.ActiveMdiChild is fRSS1)
			{
				fRSS1 f = (fRSS1)this.ActiveMdiChild;
				// Feed types run the optional validator before the save dialog opens, so Cancel
				// there ends the command before any dialog appears.
				fValidator v = new fValidator(true);
				if(settings.AutoShowValidator && !v.DocumentValid(f.tvDirectory.Nodes[0]))
				{
					if(v.ShowDialog(this)==DialogResult.Cancel)
					{
						return false;
					}
				}
				sfdSave.Title = "Save RSS 1 Feed...";
				sfdSave.Filter = RSS1FileFilter;
				sfdSave.FilterIndex = 0;
				sfdSave.FileName = f.FileName;
				try
				{
					if(sfdSave.FileName==null || sfdSave.FileName=="")
					{
						sfdSave.FileName = MakeFileSafe(f.tvDirectory.Nodes[0].Text);
					}
				}
				catch{}
				if(sfdSave.ShowDialog(this)==DialogResult.OK)
				{
					if(f.Save(sfdSave.FileName))
					{
						AddRecentFeed(sfdSave.FileName);
						f.FileName = sfdSave.FileName;
						f.Text = "RSS 1: " + new FileInfo(f.FileName).Name;
						f.Dirty = false;
						return true;
					}
					else
					{
						MessageBox.Show("An error occurred while trying to save the file.","Error Saving",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			if(this.ActiveMdiChild is fRSS2)
			{
				fRSS2 f = (fRSS2)this.ActiveMdiChild;
				fValidator v = new fValidator(true);
				if(settings.AutoShowValidator && !v.DocumentValid(f.tvDirectory.Nodes[0]))
				{
					if(v.ShowDialog(this)==DialogResult.Cancel)
					{
						return false;
					}
				}
				sfdSave.Title = "Save RSS 2 Feed...";
				sfdSave.Filter = RSS2FileFilter;
				sfdSave.FilterIndex = 0;
				sfdSave.FileName = f.FileName;
				try
				{
					if(sfdSave.FileName==null || sfdSave.FileName=="")
					{
						sfdSave.FileName = MakeFileSafe(f.tvDirectory.Nodes[0].Text);
					}
				}
				catch{}
				if(sfdSave.ShowDialog(this)==DialogResult.OK)
				{
					if(f.Save(sfdSave.FileName))
					{
						AddRecentFeed(sfdSave.FileName);
						f.FileName = sfdSave.FileName;
						f.Text = "RSS 2: " + new FileInfo(f.FileName).Name;
						f.Dirty = false;
						return true;
					}
					else
					{
						MessageBox.Show("An error occurred while trying to save the file.","Error Saving",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			if(this.ActiveMdiChild is fAtom)
			{
				fAtom f = (fAtom)this.ActiveMdiChild;
				fValidator v = new fValidator(true);
				if(settings.AutoShowValidator && !v.DocumentValid(f.tvDirectory.Nodes[0]))
				{
					if(v.ShowDialog(this)==DialogResult.Cancel)
					{
						return false;
					}
				}
				sfdSave.Title = "Save Atom Feed...";
				sfdSave.Filter = AtomFileFilter;
				sfdSave.FilterIndex = 0;
				sfdSave.FileName = f.FileName;
				try
				{
					if(sfdSave.FileName==null || sfdSave.FileName=="")
					{
						sfdSave.FileName = MakeFileSafe(f.tvDirectory.Nodes[0].Text);
					}
				}
				catch{}
				if(sfdSave.ShowDialog(this)==DialogResult.OK)
				{
					if(f.Save(sfdSave.FileName))
					{
						AddRecentFeed(sfdSave.FileName);
						f.FileName = sfdSave.FileName;
						f.Text = "Atom: " + new FileInfo(f.FileName).Name;
						f.Dirty = false;
						return true;
					}
					else
					{
						MessageBox.Show("An error occurred while trying to save the file.","Error Saving",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			if(this.ActiveMdiChild is fSolution)
			{
				fSolution f = (fSolution)this.ActiveMdiChild;
				sfdSave.Title = "Save Solution...";
				sfdSave.Filter = SolutionFileFilter;
				sfdSave.FilterIndex = 0;
				sfdSave.FileName = f.FileName;
				try
				{
					if(sfdSave.FileName==null || sfdSave.FileName=="")
					{
						sfdSave.FileName  = MakeFileSafe(f.tvDirectory.Nodes[0].Text);
					}
				}
				catch{}
				if(sfdSave.ShowDialog(this)==DialogResult.OK)
				{
					if(f.Save(sfdSave.FileName))
					{
						AddRecentSolution(sfdSave.FileName);
						f.FileName = sfdSave.FileName;
						f.Text = "Solution: " + new FileInfo(f.FileName).Name;
						f.Dirty = false;
						return true;
					}
					else
					{
						MessageBox.Show("An error occurred while trying to save the file.","Error Saving",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// After the modal dialog closes, the Dynamic Dates check is read again from settings, so
		/// the Tools menu matches whatever the dialog left there.
		/// </summary>
		public void Preferences()
		{
			fPreferences f = new fPreferences();
			f.main = this;
			f.ShowDialog(this);
			mnuToolsDynamicDates.Checked = settings.DynamicDates;
		}

		/// <summary>
		/// Keeps a single Find and Replace window. As an owned form it stays above the main window.
		/// Its Closed event clears fr, so the next call creates a fresh window.
		/// </summary>
		public void NewFindandReplace()
		{
			if(fr==null)
			{
				fr = new fFindandReplace();
				this.AddOwnedForm(fr);
				fr.Show();
				fr.Closed +=new EventHandler(KillFindandReplace);
			}
		}

		public void KillFindandReplace(object sender, EventArgs e)
		{
			fr = null;
		}

		public void ShowFind()
		{
			NewFindandReplace();
			fr.Focus();
		}

		private void mnuFileExit_Activate(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Startup order matters. The drag-drop delegate is made first, then settings are loaded
		/// before any code that reads them: the style, the recent menus and the window geometry.
		/// The saved toolbar layout is restored before the View checks copy the toolbars'
		/// visibility. A command-line file is opened, the splash is closed, and an update reminder
		/// follows when 30 days have passed since the last check.
		/// </summary>
		private void fMain_Load(object sender, EventArgs e)
		{
			m_DelegateOpenFileArray = new DelegateOpenFileArray(OpenFileArray);
			settings = Settings.Load();
			RefreshStyle();
			RefreshRecentFeeds();
			RefreshRecentDirectories();
			RefreshRecentSolutions();
			settings.Generator = "Larkspur Software Syndication Studio 2004";
			// Geometry is stored as strings. A null means nothing has been saved yet, so the
			// designer values stay in place.
			if(settings.Top!=null)
				Top = int.Parse(settings.Top);
			if(settings.Left!=null)
				Left = int.Parse(settings.Left);
			if(settings.Width!=null)
				Width = int.Parse(settings.Width);
			if(settings.Height!=null)
				Height = int.Parse(settings.Height);
			WindowState = settings.WindowState;
			if(settings.UIState!=null)
				sandBarManager.SetLayout(settings.UIState);
			mnuViewShowToolbar.Checked = tbStandard.Visible;
			mnuViewShowInsertion.Checked = tbInsertion.Visible;
			mnuViewShowTools.Checked = tbTools.Visible;
			mnuViewShowStatusBar.Checked = tbStatus.Visible;
			if(fMain.settings.ShowTips)
			{
				mnuHelpTipoftheDay_Activate(sender,e);
			}
			if(CommandArguments.Length > 0 && CommandArguments[0]!=null)
			{
				Open(CommandArguments[0]);
			}
			mnuToolsDynamicDates.Checked = settings.DynamicDates;
			mnuHelpRegister.Visible = !fMain.Registered();
			splash.Close();
			splash = null;
			if(settings.RemindAboutUpdates && DateTime.Now>=settings.LastUpdateCheck.AddDays(30))
			{
				if(MessageBox.Show("We haven't checked for updates to Syndication Studio in the last 30 days. Would you like to check now?","Check for Updates?",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
				{
					mnuHelpCheckforUpdates_Activate_1(null,null);
				}
			}
		}

		/// <summary>
		/// Stores the layout and window state, then switches to Normal before reading Top, Left,
		/// Width and Height. A maximized window therefore saves its restored bounds, not the
		/// full-screen ones. A minimized state is never stored, so the next launch does not start
		/// minimized.
		/// </summary>
		private void fMain_Closed(object sender, System.EventArgs e)
		{
			settings.UIState = this.sandBarManager.GetLayout(true);
			if(WindowState!=FormWindowState.Minimized)
			{
				settings.WindowState = WindowState;
			}
			if(WindowState!=FormWindowState.Normal)
			{
				WindowState = FormWindowState.Normal;
			}
			settings.Top = Top.ToString();
			settings.Left = Left.ToString();
			settings.Width = Width.ToString();
			settings.Height = Height.ToString();
			settings.Save();
		}

		/// <summary>
		/// Keeps the View check in step when the toolbar is hidden some other way, such as through
		/// its own close button.
		/// </summary>
		private void toolBar_VisibleChanged(object sender, System.EventArgs e)
		{
			mnuViewShowToolbar.Checked = tbStandard.Visible;
		}

		private void mnuViewShowToolbar_Activate(object sender, EventArgs e)
		{
			tbStandard.Visible = !tbStandard.Visible;
			mnuViewShowToolbar.Checked = tbStandard.Visible;
		}

		private void mnuHelpAbout_Activate(object sender, EventArgs e)
		{
			fAbout f = new fAbout();
			f.ShowDialog(this);
		}

		private void mnuHelpOntheWebGaltaLor_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example");
		}

		private void mnuWindowCascade_Activate(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.Cascade);
		}

		private void mnuWindowTileHorizontal_Activate(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void mnuTileVertical_Activate(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.TileVertical);
		}

		private void mnuFileNewAtom_Activate(object sender, EventArgs e)
		{
			NewAtom();
		}

		private void dmnuNewAtom_Activate(object sender, EventArgs e)
		{
			NewAtom();
		}

		private void mnuFileNewRSS1_Activate(object sender, EventArgs e)
		{
			NewRSS1();
		}

		private void dmnuNewRSS1_Activate(object sender, EventArgs e)
		{
			NewRSS1();
		}

		private void mnuFileNewRSS2_Activate(object sender, EventArgs e)
		{
			NewRSS2();
		}

		private void dmnuNewRSS2_Activate(object sender, EventArgs e)
		{
			NewRSS2();
		}

		private void mnuFilePreferences_Activate(object sender, EventArgs e)
		{
			Preferences();
		}

		private void mnuViewShowInsertion_Activate(object sender, EventArgs e)
		{
			tbInsertion.Visible = !tbInsertion.Visible;
			mnuViewShowInsertion.Checked = tbInsertion.Visible;
		}

		private void mnuFileNewOPML_Activate(object sender, EventArgs e)
		{
			NewOPML();
		}

		private void dmnuNewOPML_Activate(object sender, EventArgs e)
		{
			NewOPML();
		}

		private void mnuEditFind_Activate(object sender, EventArgs e)
		{
			ShowFind();
		}

		private void mnuFileClose_Activate(object sender, EventArgs e)
		{
			if(this.ActiveMdiChild!=null)
			{
				this.ActiveMdiChild.Close();
			}
		}

		/// <summary>
		/// MdiChildren returns an array, so closing windows during the loop does not disturb the
		/// iteration.
		/// </summary>
		private void mnuFileCloseAll_Activate(object sender, EventArgs e)
		{
			foreach(Form f in this.MdiChildren)
			{
				f.Close();
			}
		}

		/// <summary>
		/// Forwards to the active document's own InsertNewEntry. Each document type decides where
		/// the entry goes.
		/// </summary>
		public void mnuInsertNewEntry_Activate(object sender, EventArgs e)
		{
			if(this.ActiveMdiChild==null)
			{
				MessageBox.Show("In order for you to execute this command, there must be an active document on-screen.\r\nPlease create or open a document to execute this command.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			else
			{
				if(this.ActiveMdiChild is fSolution)
				{
					((fSolution)this.ActiveMdiChild).InsertNewEntry();
				}
				else if(this.ActiveMdiChild is fOPML)
				{
					((fOPML)this.ActiveMdiChild).InsertNewEntry();
				}
				else if(this.ActiveMdiChild is fRSS1)
				{
					((fRSS1)this.ActiveMdiChild).InsertNewEntry();
				}
				else if(this.ActiveMdiChild is fRSS2)
				{
					((fRSS2)this.ActiveMdiChild).InsertNewEntry();
				}
				else if(this.ActiveMdiChild is fAtom)
				{
					((fAtom)this.ActiveMdiChild).InsertNewEntry();
				}
			}
		}

		/// <summary>
		/// In a tree, deletes the selected node after a Yes/No prompt that defaults to No. Root
		/// nodes, which have no parent, are never removed. Any other focused control gets a Delete
		/// keystroke through SendKeys. For Atom documents the feed's modified date is also stamped
		/// when Dynamic Dates is on.
		/// </summary>
		public void mnuEditDelete_Activate(object sender, EventArgs e)
		{
			if(this.ActiveMdiChild==null)
			{
				MessageBox.Show("In order for you to execute this command, there must be an active document on-screen.\r\nPlease create or open a document to execute this command.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			else
			{
				if(this.ActiveMdiChild.ActiveControl is TreeView)
				{
					TreeView tv = (TreeView)this.ActiveMdiChild.ActiveControl;
					if(tv.SelectedNode.Parent!=null)
					{
						if(MessageBox.Show(this,"Are you sure you want to remove \"" + tv.SelectedNode.Text + "\"?","Confirm Removal",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.Yes)
						{
							tv.SelectedNode.Remove();
							if(this.ActiveMdiChild is fOPML)
							{
								((fOPML)this.ActiveMdiChild).Dirty = true;
							}
							else if(this.ActiveMdiChild is fRSS1)
							{
								((fRSS1)this.ActiveMdiChild).Dirty = true;
							}
							else if(this.ActiveMdiChild is fRSS2)
							{
								((fRSS2)this.ActiveMdiChild).Dirty = true;
							}
							else if(this.ActiveMdiChild is fAtom)
							{
								((fAtom)this.ActiveMdiChild).Dirty = true;
								AtomFeed feed = (AtomFeed)((fAtom)this.ActiveMdiChild).tvDirectory.Nodes[0].Tag;
								if(settings.DynamicDates)
								{
									feed.DateModified = System.DateTime.Now;
								}
							}
							else if(this.ActiveMdiChild is fSolution)
							{
								((fSolution)this.ActiveMdiChild).Dirty = true;
							}
						}
					}
				}
				else
				{
					System.Windows.Forms.SendKeys.Send("{delete}");
				}
			}
		}

		private void mnuFileSave_Activate(object sender, EventArgs e)
		{
			Save();
		}

		private void mnuFileSaveAs_Activate(object sender, EventArgs e)
		{
			SaveAs();
		}

		private void mnuFileOpen_Activate(object sender, EventArgs e)
		{
			Open();
		}

		private void cmOPMLInsertNewEntry_Activate(object sender, EventArgs e)
		{
			mnuInsertNewEntry_Activate(sender,e);
		}

		private void cmOPMLDeleteEntry_Activate(object sender, EventArgs e)
		{
			mnuEditDelete_Activate(sender,e);
		}

		/// <summary>
		/// Each Check helper shows a warning and returns false unless the active document has the
		/// required type. Callers cast ActiveMdiChild only after it returns true.
		/// </summary>
		private bool CheckSolution()
		{
			if(this.ActiveMdiChild==null||!(this.ActiveMdiChild is fSolution))
			{
				MessageBox.Show("This feature is only for Syndication Solutions.\r\n\r\nIn order for you to execute this command, the active document must be a Solution.\r\nPlease create, open or switch the active document to a Solution to execute this command.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		private bool CheckAtom()
		{
			if(this.ActiveMdiChild==null||!(this.ActiveMdiChild is fAtom))
			{
				MessageBox.Show("This feature is only for Atom feeds.\r\n\r\nIn order for you to execute this command, the active document must be an Atom Feed.\r\nPlease create, open or switch the active document to an Atom Feed to execute this command.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		private bool CheckRSS2()
		{
			if(this.ActiveMdiChild==null||!(this.ActiveMdiChild is fRSS2))
			{
				MessageBox.Show("This feature is only for RSS 2 feeds.\r\n\r\nIn order for you to execute this command, the active document must be an RSS 2 Feed.\r\nPlease create, open or switch the active document to an RSS 2 Feed to execute this command.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		private void mnuInsertNewContent_Activate(object sender, EventArgs e)
		{
			if(CheckAtom())
			{
				((fAtom)this.ActiveMdiChild).InsertNewContent();
			}
		}

		private void mnuInsertNewContributor_Activate(object sender, EventArgs e)
		{
			if(CheckAtom())
			{
				((fAtom)this.ActiveMdiChild).InsertNewContributor();
			}
		}

		private void mnuInsertNewLink_Activate(object sender, EventArgs e)
		{
			if(CheckAtom())
			{
				((fAtom)this.ActiveMdiChild).InsertNewLink();
			}
		}

		private void mnuInsertNewCategory_Activate(object sender, EventArgs e)
		{
			if(CheckRSS2())
			{
				((fRSS2)this.ActiveMdiChild).InsertNewCategory();
			}
		}

		private void mnuInsertNewEnclosure_Activate(object sender, EventArgs e)
		{
			if(CheckRSS2())
			{
				((fRSS2)this.ActiveMdiChild).InsertNewEnclosure();
			}
		}

		private void cmRSS2InsertNewEntry_Activate(object sender, EventArgs e)
		{
			mnuInsertNewEntry_Activate(sender,e);
		}

		private void cmRSS2Delete_Activate(object sender, EventArgs e)
		{
			mnuEditDelete_Activate(sender,e);
		}

		private void cmRSS2InsertNewCategory_Activate(object sender, EventArgs e)
		{
			mnuInsertNewCategory_Activate(sender,e);
		}

		private void cmRSS2InsertNewEnclosure_Activate(object sender, EventArgs e)
		{
			mnuInsertNewEnclosure_Activate(sender,e);
		}

		private void mnuFileOpenURL_Activate(object sender, EventArgs e)
		{
			OpenURL();
		}

		private void cmOPMLOpenFeed_Activate(object sender, EventArgs e)
		{
			// The outline's xmlUrl goes through the normal Open, which accepts URLs, so the linked
			// feed opens in its own editor.
			Open(((OPMLOutline)((fOPML)this.ActiveMdiChild).pgProperties.SelectedObject).xmlUrl);
		}

		private void cmOPMLOpenHTML_Activate(object sender, EventArgs e)
		{
			string url = ((OPMLOutline)((fOPML)this.ActiveMdiChild).pgProperties.SelectedObject).htmlUrl;
			Uri uri;
			// Only absolute http or https addresses reach the shell. Other schemes, relative text
			// and empty values are ignored without a message.
			if(Uri.TryCreate(url,UriKind.Absolute,out uri) && (uri.Scheme==Uri.UriSchemeHttp || uri.Scheme==Uri.UriSchemeHttps))
			{
				fMain.LaunchURL(url);
			}
		}

		private void cmAtomInsertNewEntry_Activate(object sender, EventArgs e)
		{
			mnuInsertNewEntry_Activate(sender,e);
		}

		private void cmAtomInsertNewContent_Activate(object sender, EventArgs e)
		{
			mnuInsertNewContent_Activate(sender,e);
		}

		private void cmAtomInsertNewContributor_Activate(object sender, EventArgs e)
		{
			mnuInsertNewContributor_Activate(sender,e);
		}

		private void cmAtomInsertNewLink_Activate(object sender, EventArgs e)
		{
			mnuInsertNewLink_Activate(sender,e);
		}

		private void cmAtomDelete_Activate(object sender, EventArgs e)
		{
			mnuEditDelete_Activate(sender,e);
		}

		private void mnuEditAtomContent_Activate(object sender, EventArgs e)
		{
			if(CheckAtom())
			{
				((fAtom)this.ActiveMdiChild).EditContent();
			}
		}

		private void cmAtomEditContent_Activate(object sender, EventArgs e)
		{
			mnuEditAtomContent_Activate(sender,e);
		}

		private void mnuHelpTechSupport_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/support");
		}

		private void cmdHelpOntheWeb_Activate(object sender, EventArgs e)
		{
		}

		private void mnuHelpWelcomeWindow_Activate(object sender, EventArgs e)
		{
		}

		private void mnuHelpCheckforUpdates_Activate(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// In a tree, cut detaches the selected node and keeps that same node in clipnode, so a
		/// later paste clones it. For any other control, clipnode is cleared first, so a following
		/// paste goes to the text field, and Ctrl+X is sent with SendKeys.
		/// </summary>
		public void mnuEditCut_Activate(object sender, System.EventArgs e)
		{
			if(this.ActiveMdiChild==null)
			{
				MessageBox.Show("In order for you to execute this command, there must be an active document on-screen.\r\nPlease create or open a document to execute this command.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			else
			{
				if(this.ActiveMdiChild.ActiveControl is TreeView)
				{
					if(((TreeView)this.ActiveMdiChild.ActiveControl).SelectedNode.Parent!=null)
					{
						// The node is stored before Remove, and it keeps its tag and children
						// after leaving the tree.
						clipnode = ((TreeView)this.ActiveMdiChild.ActiveControl).SelectedNode;
						clipnode.Remove();
						if(this.ActiveMdiChild is fOPML)
						{
							((fOPML)this.ActiveMdiChild).Dirty = true;
						}
						else if(this.ActiveMdiChild is fRSS1)
						{
							((fRSS1)this.ActiveMdiChild).Dirty = true;
						}
						else if(this.ActiveMdiChild is fRSS2)
						{
							((fRSS2)this.ActiveMdiChild).Dirty = true;
						}
						else if(this.ActiveMdiChild is fAtom)
						{
							((fAtom)this.ActiveMdiChild).Dirty = true;
						}
						else if(this.ActiveMdiChild is fSolution)
						{
							((fSolution)this.ActiveMdiChild).Dirty = true;
						}
					}
					else
					{
						MessageBox.Show("You cannot cut or copy the root item of any document in Syndication Studio.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
				else
				{
					clipnode = null;
					System.Windows.Forms.SendKeys.Send("^x");
				}
			}
		}

		public void mnuEditCopy_Activate(object sender, System.EventArgs e)
		{
			if(this.ActiveMdiChild==null)
			{
				MessageBox.Show("In order for you to execute this command, there must be an active document on-screen.\r\nPlease create or open a document to execute this command.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			else
			{
				// During a conversion the wizard's source tree supplies the node directly. The
				// root check and the focus test below are skipped.
				if(conv!=null)
				{
					clipnode = conv.SelectedNode;
					return;
				}
				if(this.ActiveMdiChild.ActiveControl is TreeView)
				{
					if(((TreeView)this.ActiveMdiChild.ActiveControl).SelectedNode.Parent!=null)
					{
						// Copy stores a reference, not a clone. The clone is made at paste time,
						// from the node's state at that moment.
						clipnode = ((TreeView)this.ActiveMdiChild.ActiveControl).SelectedNode;
					}
					else
					{
						MessageBox.Show("You cannot cut or copy the root item of any document in Syndication Studio.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
				else
				{
					clipnode = null;
					System.Windows.Forms.SendKeys.Send("^c");
				}
			}
		}

		/// <summary>
		/// Pastes clipnode into the active document's tree, which is taken from the document and
		/// not from the focused control, so the conversion wizard can paste while focus is
		/// elsewhere. When clipnode is null, or the focus is not in a tree, the paste goes to the
		/// text field as Ctrl+V.
		/// </summary>
		public void mnuEditPaste_Activate(object sender, System.EventArgs e)
		{
			if(this.ActiveMdiChild==null)
			{
				MessageBox.Show("In order for you to execute this command, there must be an active document on-screen.\r\nPlease create or open a document to execute this command.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			else
			{
				if(clipnode!=null)
				{
					if(this.ActiveMdiChild.ActiveControl is TreeView || conv!=null)
					{
						TreeView tv = null;
						if(this.ActiveMdiChild is fOPML)
						{
							tv = ((fOPML)this.ActiveMdiChild).tvDirectory;
						}
						else if(this.ActiveMdiChild is fRSS1)
						{
							tv = ((fRSS1)this.ActiveMdiChild).tvDirectory;
						}
						else if(this.ActiveMdiChild is fRSS2)
						{
							tv = ((fRSS2)this.ActiveMdiChild).tvDirectory;
						}
						else if(this.ActiveMdiChild is fAtom)
						{
							tv = ((fAtom)this.ActiveMdiChild).tvDirectory;
						}
						else if(this.ActiveMdiChild is fSolution)
						{
							tv = ((fSolution)this.ActiveMdiChild).tvDirectory;
						}
						// TreeNode.Clone copies the subtree, but the copied nodes still point at
						// the same tag objects. Each branch below therefore clones the tags as
						// well, so editing the pasted item leaves the source untouched.
						TreeNode n = (TreeNode)clipnode.Clone();
						// Feed items from a different format are translated to the active
						// document's format before placement. A node in the same format passes
						// through unchanged.
						if((n.Tag is RSS1Item || n.Tag is RSS2Item) && this.ActiveMdiChild is fAtom)
						{
							n = fMain.TranslateNode(n,fMain.TranslateFormat.Atom);
						}
						if((n.Tag is AtomEntry || n.Tag is RSS2Item) && this.ActiveMdiChild is fRSS1)
						{
							n = fMain.TranslateNode(n,fMain.TranslateFormat.RSS1);
						}
						if((n.Tag is AtomEntry || n.Tag is RSS1Item) && this.ActiveMdiChild is fRSS2)
						{
							n = fMain.TranslateNode(n,fMain.TranslateFormat.RSS2);
						}
						TreeNode after = null;
						// OPML outlines are placed after the selected node among its siblings.
						// With the root selected, or nothing selected, they go last under the
						// root. DupeNode is called when the outline has children.
						if(n.Tag is OPMLOutline)
						{
							if(this.ActiveMdiChild is fOPML)
							{
								n.Tag = ((OPMLOutline)n.Tag).Clone();
								if(n.Nodes.Count > 0)
								{
									((fOPML)this.ActiveMdiChild).DupeNode(n);
								}
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								if(after.Parent==null)
								{
									after.Nodes.Add(n);
								}
								else
								{
									after.Parent.Nodes.Insert(after.Index+1,n);
								}
								((fOPML)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}
						else if(n.Tag is RSS1Item)
						{
							if(this.ActiveMdiChild is fRSS1)
							{
								n.Tag = ((RSS1Item)n.Tag).Clone();
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								if(after.Parent==null)
								{
									after.Nodes.Add(n);
								}
								else
								{
									after.Parent.Nodes.Insert(after.Index+1,n);
								}
								((fRSS1)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}
						else if(n.Tag is RSS2Item)
						{
							// RSS 2 items attach at the top level. With the root selected they go
							// last. With a top-level node selected they go right after it. With a
							// deeper node selected they go after its parent: a category under the
							// item at index 2 puts the paste at index 3.
							if(this.ActiveMdiChild is fRSS2)
							{
								n.Tag = ((RSS2Item)n.Tag).Clone();
								foreach(TreeNode tn in n.Nodes)
								{
									if(tn.Tag is RSS2Category)
									{
										tn.Tag = ((RSS2Category)tn.Tag).Clone();
									}
									else if(tn.Tag is RSS2Enclosure)
									{
										tn.Tag = ((RSS2Enclosure)tn.Tag).Clone();
									}
								}
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								if(after.Parent==null)
								{
									after.Nodes.Add(n);
								}
								else if(after.Parent.Parent==null)
								{
									after.Parent.Nodes.Insert(after.Index+1,n);
								}
								else
								{
									after.Parent.Parent.Nodes.Insert(after.Parent.Index+1,n);
								}
								((fRSS2)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}
						else if(n.Tag is RSS2Category)
						{
							if(this.ActiveMdiChild is fRSS2)
							{
								n.Tag = ((RSS2Category)n.Tag).Clone();
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								if(after.Parent==null)
								{
									after.Nodes.Insert(0,n);
								}
								else if(after.Parent.Parent==null)
								{
									if(after.ImageIndex > 2)
									{
										bool added = false;
										foreach(TreeNode tn in tv.Nodes[0].Nodes)
										{
											if(tn.ImageIndex > 0 && tn.ImageIndex < 3)
											{
												tv.Nodes[0].Nodes.Insert(tn.Index+1,n);
												added = true;
												break;
											}
										}
										if(!added)
										{
											tv.Nodes[0].Nodes.Add(n);
										}
									}
									else
									{
										after.Nodes.Add(n);
									}
								}
								else
								{
									after.Parent.Nodes.Insert(after.Index+1,n);
								}
								((fRSS2)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}
						else if(n.Tag is RSS2Enclosure)
						{
							if(this.ActiveMdiChild is fRSS2)
							{
								n.Tag = ((RSS2Enclosure)n.Tag).Clone();
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								// For enclosures, a selected root clears after, so nothing is
								// inserted and nothing is selected afterwards.
								if(after.Parent==null)
								{
									after = null;
								}
								else if(after.Parent.Parent==null)
								{
									if(after.ImageIndex > 2)
									{
										bool added = false;
										foreach(TreeNode tn in tv.Nodes[0].Nodes)
										{
											if(tn.ImageIndex > 0 && tn.ImageIndex < 3)
											{
												tv.Nodes[0].Nodes.Insert(tn.Index+1,n);
												added = true;
												break;
											}
										}
										if(!added)
										{
											tv.Nodes[0].Nodes.Add(n);
										}
									}
									else
									{
										after.Nodes.Add(n);
									}
								}
								else
								{
									after.Parent.Nodes.Insert(after.Index+1,n);
								}
								((fRSS2)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}

						else if(n.Tag is AtomEntry)
						{
							// Atom entries follow the same top-level placement as RSS 2 items.
							// Content, person and link child tags are cloned one by one so they
							// stay separate from the source.
							if(this.ActiveMdiChild is fAtom)
							{
								n.Tag = ((AtomEntry)n.Tag).Clone();
								foreach(TreeNode tn in n.Nodes)
								{
									if(tn.Tag is AtomContentConstruct)
									{
										tn.Tag = ((AtomContentConstruct)tn.Tag).Clone();
									}
									else if(tn.Tag is AtomPersonConstruct)
									{
										tn.Tag = ((AtomPersonConstruct)tn.Tag).Clone();
									}
										else if(tn.Tag is AtomLinkConstruct)
									{
										tn.Tag = ((AtomLinkConstruct)tn.Tag).Clone();
									}
								}
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								if(after.Parent==null)
								{
									after.Nodes.Add(n);
								}
								else if(after.Parent.Parent==null)
								{
									after.Parent.Nodes.Insert(after.Index+1,n);
								}
								else
								{
									after.Parent.Parent.Nodes.Insert(after.Parent.Index+1,n);
								}
								((fAtom)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}
						else if(n.Tag is AtomContentConstruct)
						{
							if(this.ActiveMdiChild is fAtom)
							{
								n.Tag = ((AtomContentConstruct)n.Tag).Clone();
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								// Content follows the enclosure rule: with the root selected,
								// nothing is inserted.
								if(after.Parent==null)
								{
									after = null;
								}
								else if(after.Parent.Parent==null)
								{
									if(after.ImageIndex > 2)
									{
										bool added = false;
										foreach(TreeNode tn in tv.Nodes[0].Nodes)
										{
											if(tn.ImageIndex > 0 && tn.ImageIndex < 3)
											{
												tv.Nodes[0].Nodes.Insert(tn.Index+1,n);
												added = true;
												break;
											}
										}
										if(!added)
										{
											tv.Nodes[0].Nodes.Add(n);
										}
									}
									else
									{
										after.Nodes.Add(n);
									}
								}
								else
								{
									after.Parent.Nodes.Insert(after.Index+1,n);
								}
								((fAtom)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}
						else if(n.Tag is AtomPersonConstruct)
						{
							if(this.ActiveMdiChild is fAtom)
							{
								n.Tag = ((AtomPersonConstruct)n.Tag).Clone();
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								// Person and link constructs follow the category rule, with a
								// selected root taking the node as its first child.
								if(after.Parent==null)
								{
									after.Nodes.Insert(0,n);
								}
								else if(after.Parent.Parent==null)
								{
									if(after.ImageIndex > 2)
									{
										bool added = false;
										foreach(TreeNode tn in tv.Nodes[0].Nodes)
										{
											if(tn.ImageIndex > 0 && tn.ImageIndex < 3)
											{
												tv.Nodes[0].Nodes.Insert(tn.Index+1,n);
												added = true;
												break;
											}
										}
										if(!added)
										{
											tv.Nodes[0].Nodes.Add(n);
										}
									}
									else
									{
										after.Nodes.Add(n);
									}
								}
								else
								{
									after.Parent.Nodes.Insert(after.Index+1,n);
								}
								((fAtom)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}
						else if(n.Tag is AtomLinkConstruct)
						{
							if(this.ActiveMdiChild is fAtom)
							{
								n.Tag = ((AtomLinkConstruct)n.Tag).Clone();
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								if(after.Parent==null)
								{
									after.Nodes.Insert(0,n);
								}
								else if(after.Parent.Parent==null)
								{
									if(after.ImageIndex > 2)
									{
										bool added = false;
										foreach(TreeNode tn in tv.Nodes[0].Nodes)
										{
											if(tn.ImageIndex > 0 && tn.ImageIndex < 3)
											{
												tv.Nodes[0].Nodes.Insert(tn.Index+1,n);
												added = true;
												break;
											}
										}
										if(!added)
										{
											tv.Nodes[0].Nodes.Add(n);
										}
									}
									else
									{
										after.Nodes.Add(n);
									}
								}
								else
								{
									after.Parent.Nodes.Insert(after.Index+1,n);
								}
								((fAtom)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}

							else if(n.Tag is Channel)
						{
							// A pasted channel and each of its entries get cloned tags and fresh
							// GUIDs. Every child tag is cast to Entry, so channel children must
							// hold Entry tags.
							if(this.ActiveMdiChild is fSolution)
							{
								n.Tag = ((Channel)n.Tag).Clone();
								((Channel)n.Tag).GenerateGUID();
								foreach(TreeNode tn in n.Nodes)
								{
									tn.Tag = ((Entry)tn.Tag).Clone();
									((Entry)tn.Tag).GenerateGUID();
								}
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								if(after.Parent==null)
								{
									after.Nodes.Add(n);
								}
								else if(after.Parent.Parent==null)
								{
									after.Parent.Nodes.Insert(after.Index+1,n);
								}
								else
								{
									after.Parent.Parent.Nodes.Insert(after.Parent.Index+1,n);
								}
								((fSolution)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}
						else if(n.Tag is Entry)
						{
							// Entries must land inside a channel. With a channel selected,
							// InsertAhead picks first or last child. With an entry selected, it
							// picks before or after that entry: an entry at index 4 gives index 4
							// when the setting is on and 5 when it is off. With the root selected,
							// the paste is refused.
							if(this.ActiveMdiChild is fSolution)
							{
								n.Tag = ((Entry)n.Tag).Clone();
								((Entry)n.Tag).GenerateGUID();
								after = tv.SelectedNode;
								if(after==null)
								{
									after = tv.Nodes[0];
								}
								if(after.Parent==null)
								{
									MessageBox.Show("Entries can only be placed within channels.  Please select a channel and paste again.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
								}
								else if(after.Parent.Parent==null)
								{
									if(settings.InsertAhead)
									{
										after.Nodes.Insert(0,n);
									}
									else
									{
										after.Nodes.Add(n);
									}
								}
								else
								{
									after.Parent.Nodes.Insert(after.Index+(settings.InsertAhead?0:1),n);
								}
								((fSolution)this.ActiveMdiChild).Dirty = true;
							}
							else
							{
								MessageBox.Show("The item in the clipboard is cannot be placed in this document.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							}
						}
						// The pasted node is scrolled into view and selected. Because the next
						// paste is placed relative to the selection, repeated pastes keep their
						// order. The empty catch covers a node that was never attached, such as an
						// entry refused at the root.
						if(after!=null)
						{
							try
							{
								n.EnsureVisible();
								tv.SelectedNode = n;
							}
							catch
							{
							}
						}
					}
					else
					{
						System.Windows.Forms.SendKeys.Send("^v");
					}
				}
				else if(!(this.ActiveMdiChild.ActiveControl is TreeView))
				{
					System.Windows.Forms.SendKeys.Send("^v");
				}
			}
		}

		private void mnuEditSelectAll_Activate(object sender, EventArgs e)
		{
			System.Windows.Forms.SendKeys.Send("^a");
		}

		private void mnuViewShowTools_Activate(object sender, EventArgs e)
		{
			tbTools.Visible = !tbTools.Visible;
			mnuViewShowTools.Checked = tbTools.Visible;
		}

		/// <summary>
		/// Converts the active feed into a new document of another format. The channel fields are
		/// mapped by hand. Every top-level entry (image 1) of the source is then copied and pasted
		/// through the normal clipboard path, which translates it. The user's clipboard node is
		/// saved and restored, and conv is cleared at the end, so normal copy behaviour returns.
		/// </summary>
		private void mnuToolsConversionWizard_Activate(object sender, EventArgs e)
		{
			if(this.ActiveMdiChild!=null &&
				(this.ActiveMdiChild is fAtom || this.ActiveMdiChild is fRSS1 || this.ActiveMdiChild is fRSS2))
			{
				fConversionWizard f = new fConversionWizard();
				// The radio button for the source's own format is disabled, so the target is
				// always a different format.
				f.opAtom.Enabled = !(this.ActiveMdiChild is fAtom);
				f.opRSS1.Enabled = !(this.ActiveMdiChild is fRSS1);
				f.opRSS2.Enabled = !(this.ActiveMdiChild is fRSS2);
				if(f.ShowDialog(this)==DialogResult.OK)
				{
					TreeNode save = clipnode;
					string fromTitle = null;
					string toTitle = null;
					if(this.ActiveMdiChild is fAtom)
					{
						conv = ((fAtom)this.ActiveMdiChild).tvDirectory;
						fromTitle = "Atom";
					}
					else if(this.ActiveMdiChild is fRSS1)
					{
						conv = ((fRSS1)this.ActiveMdiChild).tvDirectory;
						fromTitle = "RSS 1";
					}
					else if(this.ActiveMdiChild is fRSS2)
					{
						conv = ((fRSS2)this.ActiveMdiChild).tvDirectory;
						fromTitle = "RSS 2";
					}
					// Creating the new document makes it the active MDI child. From here on
					// ActiveMdiChild is the target, and conv still points at the source tree.
					if(f.opAtom.Checked)
					{
						NewAtom();
						toTitle = "Atom";
					}
					else if(f.opRSS1.Checked)
					{
						NewRSS1();
						toTitle = "RSS 1";
					}
					else if(f.opRSS2.Checked)
					{
						NewRSS2();
						toTitle = "RSS 2";
					}
					fProgress pr = new fProgress();
					// The total is one step for the channel plus one per top-level source node.
					pr.SetupTask("Convert from " + fromTitle + " to " + toTitle, "Conversion Wizard", conv.Nodes[0].Nodes.Count+1);
					pr.Action("Convert feed/channel element...");
					this.AddOwnedForm(pr);
					this.Refresh();
					pr.Show();
					pr.Refresh();
					TreeNode src = conv.Nodes[0];
					TreeNode dest = null;
					if(this.ActiveMdiChild is fAtom)
					{
						dest = ((fAtom)this.ActiveMdiChild).tvDirectory.Nodes[0];
					}
					else if(this.ActiveMdiChild is fRSS1)
					{
						dest = ((fRSS1)this.ActiveMdiChild).tvDirectory.Nodes[0];
					}
					else if(this.ActiveMdiChild is fRSS2)
					{
						dest = ((fRSS2)this.ActiveMdiChild).tvDirectory.Nodes[0];
					}
					System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
					if(src.Tag is AtomFeed)
					{
						AtomFeed atom = (AtomFeed)src.Tag;
						if(dest.Tag is RSS1Channel)
						{
							RSS1Channel rss1 = (RSS1Channel)dest.Tag;
							// Atom constructs hold UTF-8 bytes, decoded only when non-empty. The
							// root node text and its normal window-text colour are set only when a
							// title was copied.
							if(atom.title.content.Length > 0)
							{
								rss1.title = enc.GetString(atom.title.content);
								dest.Text = rss1.title;
								dest.ForeColor = System.Drawing.SystemColors.WindowText;
							}
							rss1.link = atom.link;
							rss1.date = atom.modified;
							rss1.language = atom.language;
							rss1.creator = atom.author.name;
							if(atom.tagline.content.Length > 0)
							{
								rss1.description = enc.GetString(atom.tagline.content);
							}
							// Atom has no about field here, so the feed link is used as the RSS 1
							// about.
							rss1.about = atom.link;
							if(atom.copyright.content.Length>0)
							{
								rss1.rights = enc.GetString(atom.copyright.content);
							}
						}
						else if(dest.Tag is RSS2Channel)
						{
							RSS2Channel rss2 = (RSS2Channel)dest.Tag;
							if(atom.title.content.Length > 0)
							{
								rss2.title = enc.GetString(atom.title.content);
								dest.Text = rss2.title;
								dest.ForeColor = System.Drawing.SystemColors.WindowText;
							}
							rss2.link = atom.link;
							if(atom.tagline.content.Length > 0)
							{
								rss2.description = enc.GetString(atom.tagline.content);
							}
							rss2.language = atom.language;
							if(atom.copyright.content.Length > 0)
							{
								rss2.copyright = enc.GetString(atom.copyright.content);
							}
							// The W3C modified date becomes an RFC 822 pubDate. A parse failure
							// leaves pubDate as it was.
							try{rss2.pubDate = SpecRFC822.GetString(SpecW3CDateTime.GetDateTime(atom.modified));}catch{}
						}
					}
					else if(src.Tag is RSS1Channel)
					{
						RSS1Channel rss1 = (RSS1Channel)src.Tag;
						if(dest.Tag is AtomFeed)
						{
							AtomFeed atom = (AtomFeed)dest.Tag;
							if(rss1.title!=null && rss1.title!="")
							{
								atom.title.content = enc.GetBytes(rss1.title);
								atom.title.mode = AtomMode(rss1.title);
								dest.Text = rss1.title;
								dest.ForeColor = System.Drawing.SystemColors.WindowText;
							}
							atom.link = rss1.link;
							atom.modified = rss1.date;
							atom.language = rss1.language;
							atom.author.name = rss1.creator;
							if(rss1.description!=null && rss1.description!="")
							{
								atom.tagline.content = enc.GetBytes(rss1.description);
								atom.tagline.mode = AtomMode(rss1.description);
							}
							// The RSS 1 about becomes the Atom id.
							atom.id = rss1.about;
							if(rss1.rights != null && rss1.rights!="")
							{
								atom.copyright.content = enc.GetBytes(rss1.rights);
								atom.copyright.mode = AtomMode(rss1.rights);
							}
						}
						else if(dest.Tag is RSS2Channel)
						{
							RSS2Channel rss2 = (RSS2Channel)dest.Tag;
							rss2.title = rss1.title;
							if(rss2.title!=null && rss2.title!="")
							{
								dest.Text = rss2.title;
								dest.ForeColor = System.Drawing.SystemColors.WindowText;
							}
							rss2.link = rss1.link;
							rss2.description = rss1.description;
							rss2.language = rss1.language;
							rss2.copyright = rss1.rights;
							try{rss2.pubDate = SpecRFC822.GetString(SpecW3CDateTime.GetDateTime(rss1.date));}catch{}
							rss2.image.link = rss1.image.link;
							rss2.image.title = rss1.image.title;
							rss2.image.url = rss1.image.url;
							rss2.textinput.description = rss1.textinput.description;
							rss2.textinput.link = rss1.textinput.link;
							rss2.textinput.name = rss1.textinput.name;
							rss2.textinput.title = rss1.textinput.title;
						}
					}
					else if(src.Tag is RSS2Channel)
					{
						RSS2Channel rss2 = (RSS2Channel)src.Tag;
						if(dest.Tag is AtomFeed)
						{
							AtomFeed atom = (AtomFeed)dest.Tag;
							if(rss2.title!=null && rss2.title!="")
							{
								atom.title.content = enc.GetBytes(rss2.title);
								atom.title.mode = AtomMode(rss2.title);
								dest.Text = rss2.title;
								dest.ForeColor = System.Drawing.SystemColors.WindowText;
							}
							atom.link = rss2.link;
							try{atom.modified = SpecW3CDateTime.GetString(SpecRFC822.GetDateTime(rss2.pubDate));}catch{}
							if(rss2.description != null && rss2.description != "")
							{
								atom.tagline.content = enc.GetBytes(rss2.description);
								atom.tagline.mode = AtomMode(rss2.description);
							}
							atom.language = rss2.language;
							if(rss2.copyright!=null && rss2.copyright!="")
							{
								atom.copyright.content = enc.GetBytes(rss2.copyright);
								atom.copyright.mode = AtomMode(rss2.copyright);
							}
						}
						else if(dest.Tag is RSS1Channel)
						{
							RSS1Channel rss1 = (RSS1Channel)dest.Tag;
							rss1.about = rss2.link;
							rss1.title = rss2.title;
							if(rss1.title!=null && rss1.title!="")
							{
								dest.Text = rss1.title;
								dest.ForeColor = System.Drawing.SystemColors.WindowText;
							}
							rss1.link = rss2.link;
							rss1.description = rss2.description;
							rss1.language = rss2.language;
							rss1.rights = rss2.copyright;
							// RSS 2 managingEditor supplies the RSS 1 creator.
							rss1.creator = rss2.managingEditor;
							try{rss1.date = SpecW3CDateTime.GetString(SpecRFC822.GetDateTime(rss2.pubDate));}catch{}
							rss1.image.link = rss2.image.link;
							rss1.image.title = rss2.image.title;
							rss1.image.url = rss2.image.url;
							rss1.textinput.description = rss2.textinput.description;
							rss1.textinput.link = rss2.textinput.link;
							rss1.textinput.name = rss2.textinput.name;
							rss1.textinput.title = rss2.textinput.title;
						}
					}
					// Each paste selects the node it inserted, so the next entry goes in after it
					// and the source order is kept in the new document.
					foreach(TreeNode tn in conv.Nodes[0].Nodes)
					{
						if(tn.ImageIndex == 1)
						{
							pr.Action("Convert \"" + tn.Text + "\"");
							conv.SelectedNode = tn;
							mnuEditCopy_Activate(sender,e);
							mnuEditPaste_Activate(sender,e);
						}
					}
					// An Atom target with no modified date takes the latest date among the source
					// items. Dates that cannot be parsed are skipped. If none parse, the value
					// formatted is DateTime.MinValue.
					if(dest.Tag is AtomFeed)
					{
						AtomFeed atom = (AtomFeed)dest.Tag;
						if(atom.modified==null || atom.modified=="")
						{
							System.DateTime latest = System.DateTime.MinValue;
							if(src.Tag is RSS1Channel)
							{
								foreach(TreeNode tn in conv.Nodes[0].Nodes)
								{
									if(tn.ImageIndex==1)
									{
										RSS1Item item = (RSS1Item)tn.Tag;
										try
										{
											if(SpecW3CDateTime.GetDateTime(item.date)>latest)
											{
												latest = SpecW3CDateTime.GetDateTime(item.date);
											}
										}
										catch{}
									}
								}
							}
							else if(src.Tag is RSS2Channel)
							{
								foreach(TreeNode tn in conv.Nodes[0].Nodes)
								{
									if(tn.ImageIndex==1)
									{
										RSS2Item item = (RSS2Item)tn.Tag;
										try
										{
											if(SpecRFC822.GetDateTime(item.pubDate)>latest)
											{
												latest = SpecRFC822.GetDateTime(item.pubDate);
											}
										}
										catch{}
									}
								}
							}
							atom.modified = SpecW3CDateTime.GetString(latest,true);
						}
					}
					// The new root is selected, conv is cleared so copy and paste act normally
					// again, and the saved clipboard node is put back.
					dest.TreeView.SelectedNode = dest;
					conv = null;
					clipnode = save;
					pr.Close();
				}
			}
			else
			{
				MessageBox.Show("In order for you to execute this command, there must be an active Atom, RSS 1 or RSS 2 document on-screen.\r\nPlease create or open an Atom, RSS 1 or RSS 2 document to execute this command.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		private void mnuFileNewSolution_Activate(object sender, EventArgs e)
		{
			NewSolution();
		}

		private void dmnuNewSolution_Activate(object sender, EventArgs e)
		{
			NewSolution();
		}

		private void mnuInsertNewChannel_Activate(object sender, EventArgs e)
		{
			if(CheckSolution())
			{
				((fSolution)this.ActiveMdiChild).InsertNewChannel();
			}
		}

		private void cmSolutionCut_Activate(object sender, EventArgs e)
		{
			mnuEditCut_Activate(sender,e);
		}

		private void cmSolutionCopy_Activate(object sender, EventArgs e)
		{
			mnuEditCopy_Activate(sender,e);
		}

		private void cmSolutionPaste_Activate(object sender, EventArgs e)
		{
			mnuEditPaste_Activate(sender,e);
		}

		private void cmSolutionDelete_Activate(object sender, EventArgs e)
		{
			mnuEditDelete_Activate(sender,e);
		}

		private void cmSolutionInsertNewEntry_Activate(object sender, EventArgs e)
		{
			mnuInsertNewEntry_Activate(sender,e);
		}

		private void cmSolutionInsertNewChannel_Activate(object sender, EventArgs e)
		{
			mnuInsertNewChannel_Activate(sender,e);
		}

		/// <summary>
		/// The solution is checked for errors before the confirmation dialog. Publish returns null
		/// on success and an error message otherwise. The result goes to a warning box on failure
		/// and to the status bar on success.
		/// </summary>
		private void mnuToolsSolutionPublisher_Activate(object sender, EventArgs e)
		{
			if(CheckSolution())
			{
				fSolutionPublisher f = new fSolutionPublisher();
				f.CheckForErrors(((fSolution)this.ActiveMdiChild).tvDirectory.Nodes[0]);
				if(f.ShowDialog(this)==DialogResult.OK)
				{
					fProgress pr = new fProgress();
					this.AddOwnedForm(pr);
					this.Refresh();
					string ret = Publisher.Publish(((fSolution)this.ActiveMdiChild).tvDirectory.Nodes[0],pr);
					pr.Close();
					if(ret!=null)
					{
						MessageBox.Show("The Solution Publisher failed to publish \"" + ((fSolution)this.ActiveMdiChild).tvDirectory.Nodes[0].Text + "\".\r\n\r\n" + ret,"Publishing Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					else
					{
						fMain.stat("\"" + ((fSolution)this.ActiveMdiChild).tvDirectory.Nodes[0].Text + "\" was successfully published!");
					}
					this.Focus();
				}
			}
		}

		/// <summary>
		/// After the dialog, the Register item is hidden once Registered() reports true.
		/// </summary>
		private void mnuHelpRegister_Activate(object sender, EventArgs e)
		{
			fRegistration f = new fRegistration();
			f.ShowInTaskbar = false;
			f.StartPosition = FormStartPosition.CenterParent;
			f.ShowDialog(this);
			f.Dispose();
			mnuHelpRegister.Visible = !fMain.Registered();
		}

		/// <summary>
		/// Only a click on the main part of the New drop-down reaches here, and it opens the
		/// document-type dialog.
		/// </summary>
		private void tbStandard_ButtonClick(object sender, TD.SandBar.ToolBarItemEventArgs e)
		{
			if(e.Item==dmnuNew)
			{
				New();
			}
		}

		private void cmSolutionPublishSolution_Activate(object sender, EventArgs e)
		{
			mnuToolsSolutionPublisher_Activate(sender,e);
		}

		private void mnuHelpTechSupportHomepage_Activate(object sender, EventArgs e)
		{
			mnuHelpTechSupport_Activate(sender,e);
		}

		private void mnuHelpTechSupportForaGeneral_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/support/forum/forum_topics.asp?FID=2");
		}

		private void mnuHelpTechSupportForaUsability_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/support/forum/forum_topics.asp?FID=3");
		}

		private void mnuHelpTechSupportForaFeatureRequests_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/support/forum/forum_topics.asp?FID=6");
		}

		private void mnuHelpTechSupportForaSpecifications_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/support/forum/forum_topics.asp?FID=4");
		}

		private void mnuHelpTechSupportForaErrorsandBugs_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/support/forum/forum_topics.asp?FID=5");
		}

		private void mnuHelpTechSupportEmail_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("mailto:support@larkspur.example");
		}

		private void mnuHelpTechSupportPhone_Activate(object sender, EventArgs e)
		{
			MessageBox.Show("You may contact Technical Support by phone at this number:\r\n\r\n                   +1 (555) 010-0199\r\n\r\nIf we're not available when you call, be sure to leave\r\nyour name and number so that we can call you back!","Telephone Support",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void mnuHelpOntheWebGaltaLorHomepage_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example");
		}


		private void mnuHelpOntheWebGaltaLorNews_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/news");
		}

		private void mnuHelpOntheWebGaltaLorProducts_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/products");
		}

		private void mnuHelpOntheWebGaltaLorStore_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/store");
		}

		private void mnuHelpOntheWebGaltaLorSupport_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/support");
		}

		private void mnuHelpOntheWebGaltaLorDownloads_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.larkspur.example/downloads");
		}

		private void mnuHelpOntheWebResourcesAtomEnabled_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.atomenabled.org");
		}

		private void mnuHelpOntheWebResourcesLockergnome_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://rss.lockergnome.com");
		}

		private void mnuHelpOntheWebResourcesFeedValidator_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.feedvalidator.org");
		}

		private void mnuHelpOntheWebFormatSpecsRSS1_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://web.resource.org/rss/1.0/spec");
		}

		private void mnuHelpOntheWebFormatSpecsRSS2_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://blogs.law.harvard.edu/tech/rss");
		}

		private void mnuHelpOntheWebFormatSpecsAtom_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://www.atomspec.example/drafts/atom-format-02.html");
		}

		private void mnuHelpOntheWebFormatSpecsOPML_Activate(object sender, EventArgs e)
		{
			fMain.LaunchURL("http://opml.scripting.com/spec");
		}

		/// <summary>
		/// Unknown style names keep the current renderer. The status toolbar always takes the
		/// manager's renderer, so it matches the other bars.
		/// </summary>
		public void RefreshStyle()
		{
			switch(fMain.settings.Style)
			{
				case "Visual Studio 2005":
					sandBarManager.Renderer = new TD.SandBar.WhidbeyRenderer();
					break;
				case "Office 2003":
					sandBarManager.Renderer = new TD.SandBar.Office2003Renderer();
					break;
				case "Office 2002":
					sandBarManager.Renderer = new TD.SandBar.Office2002Renderer();
					break;
				case "Media Player":
					sandBarManager.Renderer = new MediaPlayerRenderer();
					break;
				default:
					break;
			}
			tbStatus.Renderer = sandBarManager.Renderer;
		}

		/// <summary>
		/// Feed documents are checked before the dialog opens. For any other active document, or
		/// none, the dialog opens without a check.
		/// </summary>
		private void mnuToolsSpecificationValidator_Activate(object sender, EventArgs e)
		{
			fValidator f = new fValidator();
			if(this.ActiveMdiChild is fAtom)
			{
				f.DocumentValid(((fAtom)this.ActiveMdiChild).tvDirectory.Nodes[0]);
			}
			else if(this.ActiveMdiChild is fRSS1)
			{
				f.DocumentValid(((fRSS1)this.ActiveMdiChild).tvDirectory.Nodes[0]);
			}
			else if(this.ActiveMdiChild is fRSS2)
			{
				f.DocumentValid(((fRSS2)this.ActiveMdiChild).tvDirectory.Nodes[0]);
			}
			f.ShowDialog(this);
		}

		/// <summary>
		/// The validator is created only when AutoShowValidator is on. Each use below sits behind
		/// that same setting through &amp;&amp;, so the null value is never touched. Every active
		/// document, whatever its type, is handed to the FTP publisher.
		/// </summary>
		private void mnuToolsFTPPublisher_Activate(object sender, EventArgs e)
		{
			fValidator f = null;
			if(fMain.settings.AutoShowValidator)
			{
				f = new fValidator(true);
			}
			if(this.ActiveMdiChild is fAtom)
			{
				if(fMain.settings.AutoShowValidator && 
					!f.DocumentValid(((fAtom)this.ActiveMdiChild).tvDirectory.Nodes[0]))
				{
					if(f.ShowDialog(this)==DialogResult.Cancel)
					{
						return;
					}
				}
			}
			else if(this.ActiveMdiChild is fRSS1)
			{
				if(fMain.settings.AutoShowValidator && 
					!f.DocumentValid(((fRSS1)this.ActiveMdiChild).tvDirectory.Nodes[0]))
				{
					if(f.ShowDialog(this)==DialogResult.Cancel)
					{
						return;
					}
				}
			}
			else if(this.ActiveMdiChild is fRSS2)
			{
				if(fMain.settings.AutoShowValidator && 
					!f.DocumentValid(((fRSS2)this.ActiveMdiChild).tvDirectory.Nodes[0]))
				{
					if(f.ShowDialog(this)==DialogResult.Cancel)
					{
						return;
					}
				}
			}
			fFTPPublisher publisher = new fFTPPublisher();
			publisher.publish = this.ActiveMdiChild;
			publisher.ShowDialog(this);
		}

		/// <summary>
		/// Shown without a dialog loop, so the tip window stays open beside the editor.
		/// </summary>
		private void mnuHelpTipoftheDay_Activate(object sender, EventArgs e)
		{
			fTipoftheDay f = new fTipoftheDay();
			f.SetupForm();
			f.Show();
		}

		private void mnuViewShowStatusBar_Activate(object sender, EventArgs e)
		{
			tbStatus.Visible = !tbStatus.Visible;
			mnuViewShowStatusBar.Checked = tbStatus.Visible;
		}

		/// <summary>
		/// Leaving the menus resets the status bar. The Select and BeforePopup handlers below put a
		/// short description of the highlighted command there.
		/// </summary>
		private void menuBar_ExitMenuLoop(object sender, EventArgs e)
		{
			stat("Ready");
		}

		private void mnuFile_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			stat("Manage documents and application preferences.");
		}

		private void mnuFileOpen_Select(object sender, EventArgs e)
		{
			stat("Open a document supported by Syndication Studio.");
		}

		private void mnuFileNew_Select(object sender, EventArgs e)
		{
			stat("Create a new document.");
		}

		private void mnuFileNewSolution_Select(object sender, EventArgs e)
		{
			stat("Create a new Syndication Studio Solution.");
		}

		private void mnuFileNewAtom_Select(object sender, EventArgs e)
		{
			stat("Create a new Atom Feed.");
		}

		private void mnuFileNewRSS1_Select(object sender, EventArgs e)
		{
			stat("Create a new RSS 1 Channel.");
		}

		private void mnuFileNewRSS2_Select(object sender, EventArgs e)
		{
			stat("Create a new RSS 2 Channel.");
		}

		private void mnuFileNewOPML_Select(object sender, EventArgs e)
		{
			stat("Create a new OPML Directory.");
		}

		private void mnuFileOpenURL_Select(object sender, EventArgs e)
		{
			stat("Open a document supported by Syndication Studio from a location on the web.");
		}

		private void mnuFileRecentFeeds_Select(object sender, EventArgs e)
		{
			stat("Open a recently opened or saved feed or channel.");
		}

		private void mnuFileRecentDirectories_Select(object sender, EventArgs e)
		{
			stat("Open a recently opened or saved directory.");
		}

		private void mnuFileRecentSolutions_Select(object sender, EventArgs e)
		{
			stat("Open a recently opened or saved solution.");
		}

		private void mnuFileClose_Select(object sender, EventArgs e)
		{
			stat("Close the currently active document.");
		}

		private void mnuFileCloseAll_Select(object sender, EventArgs e)
		{
			stat("Close all open documents.");
		}

		private void mnuFileSave_Select(object sender, EventArgs e)
		{
			stat("Save the currently active document.");
		}

		private void mnuFileSaveAs_Select(object sender, EventArgs e)
		{
			stat("Save the currently active document and specify a filename.");
		}

		private void mnuFilePreferences_Select(object sender, EventArgs e)
		{
			stat("Manage application preferences and settings.");
		}

		private void mnuFileExit_Select(object sender, EventArgs e)
		{
			stat("Exit Syndication Studio.");
		}

		private void mnuEdit_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			stat("Use the clipboard and manage data.");
		}

		private void mnuEditCut_Select(object sender, EventArgs e)
		{
			stat("Copy the selected text or item to the clipboard and remove it from the document.");
		}

		private void mnuEditCopy_Select(object sender, EventArgs e)
		{
			stat("Copy the selected text or item to the clipboard.");
		}

		private void mnuEditPaste_Select(object sender, EventArgs e)
		{
			stat("Paste text or an item from the clipboard into the document.");
		}

		private void mnuEditDelete_Select(object sender, EventArgs e)
		{
			stat("Remove the selected text or item from the document.");
		}

		private void mnuEditSelectAll_Select(object sender, EventArgs e)
		{
			stat("Select all text in the current field.");
		}

		private void mnuView_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			stat("Customize the user interface.");
		}

		private void mnuViewShowToolbar_Select(object sender, EventArgs e)
		{
			stat("Show/hide the Standard Toolbar.");
		}

		private void mnuViewShowInsertion_Select(object sender, EventArgs e)
		{
			stat("Show/hide the Insertion Toolbar.");
		}

		private void mnuViewShowTools_Select(object sender, EventArgs e)
		{
			stat("Show/hide the Tools and Arrangement Toolbar.");
		}

		private void mnuViewShowStatusBar_Select(object sender, EventArgs e)
		{
			stat("Show/hide the Status Bar.");
		}

		private void mnuInsert_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			stat("Insert items into documents.");
		}

		private void mnuInsertNewEntry_Select(object sender, EventArgs e)
		{
			stat("Insert a new Entry into the document.");
		}

		private void mnuInsertNewChannel_Select(object sender, EventArgs e)
		{
			stat("Insert a new Solution Channel into the document.");
		}

		private void mnuInsertNewContent_Select(object sender, EventArgs e)
		{
			stat("Insert new Atom Content into the document.");
		}

		private void mnuInsertNewContributor_Select(object sender, EventArgs e)
		{
			stat("Insert a new Atom Contributor into the document.");
		}

		private void mnuInsertNewLink_Select(object sender, EventArgs e)
		{
			stat("Insert a new Atom Link into the document.");
		}

		private void mnuInsertNewCategory_Select(object sender, EventArgs e)
		{
			stat("Insert a new RSS 2 Category into the document.");
		}

		private void mnuInsertNewEnclosure_Select(object sender, EventArgs e)
		{
			stat("Insert a new RSS 2 Enclosure into the document.");
		}

		private void mnuTools_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			stat("Use additional available tools.");
		}

		private void mnuToolsSolutionPublisher_Select(object sender, EventArgs e)
		{
			stat("Publish the current solution using its output settings.");
		}

		private void mnuEditAtomContent_Select(object sender, EventArgs e)
		{
			stat("Edit Atom Content.");
		}

		private void mnuToolsConversionWizard_Select(object sender, EventArgs e)
		{
			stat("Convert the current document to another format.");
		}

		private void mnuToolsFTPPublisher_Select(object sender, EventArgs e)
		{
			stat("Publish the current document to an FTP server.");
		}

		private void mnuToolsSpecificationValidator_Select(object sender, EventArgs e)
		{
			stat("Check the current document for errors.");
		}

		private void mnuWindow_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			stat("View and select open documents.");
		}

		private void mnuHelp_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			stat("Help you use and understand Syndication Studio.");
		}

		private void mnuHelpDynamicHelp_Select(object sender, EventArgs e)
		{
			stat("Open the Syndication Studio Help Reference for the selected tool or document.");
		}

		private void mnuHelpContents_Select(object sender, EventArgs e)
		{
			stat("View the Table of Contents of the Syndication Studio Help Reference.");
		}

		private void mnuHelpIndex_Select(object sender, EventArgs e)
		{
			stat("View the Index of the Syndication Studio Help Reference.");
		}

		private void mnuHelpSearch_Select(object sender, EventArgs e)
		{
			stat("Search the Syndication Studio Help Reference.");
		}

		private void mnuHelpTipoftheDay_Select(object sender, EventArgs e)
		{
			stat("Show the Tip of the Day.");
		}

		private void cmdHelpOntheWeb_Select(object sender, EventArgs e)
		{
			stat("View online resources related to Syndication Studio.");
		}

		private void mnuHelpOntheWebGaltaLor_Select(object sender, EventArgs e)
		{
			stat("Open the Larkspur Software web site in your browser.");
		}

		private void mnuHelpOntheWebGaltaLorHomepage_Select(object sender, EventArgs e)
		{
			stat("Open the Larkspur Software home page in your browser.");
		}

		private void mnuHelpOntheWebGaltaLorNews_Select(object sender, EventArgs e)
		{
			stat("Open the Larkspur Software News site in your browser.");
		}

		private void mnuHelpOntheWebGaltaLorProducts_Select(object sender, EventArgs e)
		{
			stat("Open the Larkspur Software Product Listing in your browser.");
		}

		private void mnuHelpOntheWebGaltaLorStore_Select(object sender, EventArgs e)
		{
			stat("Open the Larkspur Software Store in your browser.");
		}

		private void mnuHelpOntheWebGaltaLorSupport_Select(object sender, EventArgs e)
		{
			stat("Open the Larkspur Software Support web site in your browser.");
		}

		private void mnuHelpOntheWebGaltaLorDownloads_Select(object sender, EventArgs e)
		{
			stat("Open the Larkspur Software Downloads web site in your browser.");
		}

		private void mnuHelpOntheWebResources_Select(object sender, EventArgs e)
		{
			stat("Open web sites about Syndicaion in your browser.");
		}

		private void mnuHelpOntheWebResourcesAtomEnabled_Select(object sender, EventArgs e)
		{
			stat("Open AtomEnabled.org in your browser, a site offering news and information for publishers supporting the Atom format.");
		}

		private void mnuHelpOntheWebResourcesFeedValidator_Select(object sender, EventArgs e)
		{
			stat("Open FeedValidator.org in your browser, a site offering free feed and channel validation services for RSS and Atom publishers.");
		}

		private void mnuHelpOntheWebResourcesLockergnome_Select(object sender, EventArgs e)
		{
			stat("Open Lockergnome's RSS Resource in your browser, a site offering many resources on publishing in RSS and news and developments in that area.");
		}

		private void mnuHelpOntheWebFormatSpecs_Select(object sender, EventArgs e)
		{
			stat("Open web sites containing specifications for formats supported by Syndication Studio.");
		}

		private void mnuHelpTechSupport_Select(object sender, EventArgs e)
		{
			stat("View Technical Support options for Syndication Studio.");
		}

		private void mnuHelpTechSupportHomepage_Select(object sender, EventArgs e)
		{
			stat("Visit Larkspur Software's Support web site in your browser.");
		}

		private void mnuHelpTechSupportFora_Select(object sender, EventArgs e)
		{
			stat("Select a Larkspur Support Forum to get help from Larkspur Software and other users in several areas.");
		}

		private void mnuHelpTechSupportEmail_Select(object sender, EventArgs e)
		{
			stat("Send an e-mail to Larkspur Software Technical Support.");
		}

		private void mnuHelpTechSupportPhone_Select(object sender, EventArgs e)
		{
			stat("Call Larkspur Software Technical Support on a telephone.");
		}

		private void mnuHelpRegister_Select(object sender, EventArgs e)
		{
			stat("Register this copy of Syndication Studio to disable Trial mode.");
		}

		private void mnuHelpAbout_Select(object sender, EventArgs e)
		{
			stat("View version and copyright information about Syndication Studio.");
		}

		private void cmOPMLOpenFeed_Select(object sender, EventArgs e)
		{
			stat("Open the feed or channel that this directory item points to.");
		}

		private void cmOPMLOpenHTML_Select(object sender, EventArgs e)
		{
			stat("Open the feed or channel's web site that this directory item points to.");
		}

		/// <summary>
		/// The help file is looked up beside the executable, and a missing file gets an error box,
		/// not an exception.
		/// </summary>
		private void mnuHelpContents_Activate(object sender, EventArgs e)
		{
			if(File.Exists(new System.IO.FileInfo(Application.ExecutablePath).DirectoryName + "\\Syndication Studio 2004.chm"))
			{
				Help.ShowHelp(this, new System.IO.FileInfo(Application.ExecutablePath).DirectoryName + "\\Syndication Studio 2004.chm",HelpNavigator.TableOfContents);
			}
			else
			{
				MessageBox.Show("The help file could not be found. Please re-install Syndication Studio or visit larkspur.example.","Help File Not Found",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void mnuHelpIndex_Activate(object sender, EventArgs e)
		{
			if(File.Exists(new System.IO.FileInfo(Application.ExecutablePath).DirectoryName + "\\Syndication Studio 2004.chm"))
			{
				Help.ShowHelp(this, new System.IO.FileInfo(Application.ExecutablePath).DirectoryName + "\\Syndication Studio 2004.chm",HelpNavigator.Index);
			}
			else
			{
				MessageBox.Show("The help file could not be found. Please re-install Syndication Studio or visit larkspur.example.","Help File Not Found",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void mnuHelpSearch_Activate(object sender, EventArgs e)
		{
			if(File.Exists(new System.IO.FileInfo(Application.ExecutablePath).DirectoryName + "\\Syndication Studio 2004.chm"))
			{
				// The search view opens with a fixed keyword filled in.
				Help.ShowHelp(this, new System.IO.FileInfo(Application.ExecutablePath).DirectoryName + "\\Syndication Studio 2004.chm",HelpNavigator.Find,"solution");
			}
			else
			{
				MessageBox.Show("The help file could not be found. Please re-install Syndication Studio or visit larkspur.example.","Help File Not Found",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void mnuHelpDynamicHelp_Activate(object sender, EventArgs e)
		{
			fMain.HelpTopic("Use Document Editors");
		}

		/// <summary>
		/// Static, so document windows can open a topic too. wnd is the help window's owner, and
		/// the topic name gets ".htm" appended.
		/// </summary>
		public static void HelpTopic(string Topic)
		{
			if(File.Exists(new System.IO.FileInfo(Application.ExecutablePath).DirectoryName + "\\Syndication Studio 2004.chm"))
			{
				Help.ShowHelp(wnd, new System.IO.FileInfo(Application.ExecutablePath).DirectoryName + "\\Syndication Studio 2004.chm",HelpNavigator.Topic,Topic + ".htm");
			}
			else
			{
				MessageBox.Show("The help file could not be found. Please re-install Syndication Studio or visit larkspur.example.","Help File Not Found",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Sorts the children of the selected outline node, then marks the document changed.
		/// </summary>
		private void cmOPMLAlphabetizeChildren_Activate(object sender, EventArgs e)
		{
			((fOPML)this.ActiveMdiChild).Sort(((fOPML)this.ActiveMdiChild).tvDirectory.SelectedNode);
			((fOPML)this.ActiveMdiChild).Dirty = true;
		}

		private void cmOPMLAlphabetizeChildren_Select(object sender, EventArgs e)
		{
			stat("Alphabetize the children of the selected entry.");
		}

		/// <summary>
		/// Only file drops are accepted, shown with the Move effect. Every other data type is
		/// refused.
		/// </summary>
		private void fMain_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Move;
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// BeginInvoke delays the opening until the drop handler has returned, so the drag
		/// operation finishes before any file is read.
		/// </summary>
		private void fMain_DragDrop(object sender, DragEventArgs e)
		{
			Array files = (Array) e.Data.GetData(DataFormats.FileDrop);
			this.BeginInvoke(m_DelegateOpenFileArray, new object[] {files});
			this.Activate();
		}

		/// <summary>
		/// Created in fMain_Load and used by BeginInvoke in the drop handler.
		/// </summary>
		DelegateOpenFileArray m_DelegateOpenFileArray;

		delegate void DelegateOpenFileArray(Array files);

		private void OpenFileArray(Array files) 
		{
			foreach (string path in files) 
			{
				RecurseOpen(path);
			}
		}

		/// <summary>
		/// A dropped folder opens the files directly inside it. Directory.GetFiles does not look
		/// into subfolders, and only files are passed back in. Every file opens in silent mode, so
		/// files that are not documents are skipped without messages.
		/// </summary>
		private void RecurseOpen(string path)
		{
			if(Directory.Exists(path))
			{
				foreach(string file in Directory.GetFiles(path))
				{
					RecurseOpen(file);
				}
			}
			else
			{
				Open(path,true);
			}
		}

		/// <summary>
		/// Flips the setting that makes deleting from an Atom feed stamp the feed's modified date.
		/// </summary>
		private void mnuToolsDynamicDates_Activate(object sender, System.EventArgs e)
		{
			fMain.settings.DynamicDates = !fMain.settings.DynamicDates;
			mnuToolsDynamicDates.Checked = fMain.settings.DynamicDates;
		}

		/// <summary>
		/// Also called from fMain_Load with null arguments when the 30-day update reminder is
		/// accepted.
		/// </summary>
		private void mnuHelpCheckforUpdates_Activate_1(object sender, System.EventArgs e)
		{
			fUpdate f = new fUpdate();
			f.ShowDialog(this);
		}

		private void mnuHelpCheckforUpdates_Select(object sender, System.EventArgs e)
		{
			stat("Check to see if there are updates to Syndication Studio.");
		}
	}
}
