/*
 * Tests the main window from start to exit: Main's registration prompt and error hook, the splash,
 * registration, Tip of the Day, About, the unhandled-error report, bars and menu hints, MDI
 * arrangement and the Window list, command state after switching documents, renderer styles,
 * layout saved in settings.xml, and opening feeds from the command line or a drop. Tests reach
 * private controls by name with App.Field, raise protected handlers by reflection or App.Call, and
 * answer dialogs through App.Answering, whose list of what appeared is then checked. Dispose stops
 * the app after each test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// The main window: start and its licence dialog, registration, tips, About, the error report,
	/// bars and status hints, window arrangement, styles, saved layout, and opening files from the
	/// command line or a drop.
	/// </summary>
	public class MainWindowTests : IDisposable
	{
		static readonly string Dir = Path.Combine(Path.GetTempPath(), "MainWindowTests");
		/// <summary>
		/// The local application data folder, which holds the two stored registration files the
		/// register test saves and restores.
		/// </summary>
		static readonly string Licence = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

		public MainWindowTests()
		{
			Directory.CreateDirectory(Dir);
		}

		public void Dispose()
		{
			App.Stop();
		}

		/// <summary>
		/// Creates any folder named in name first, e.g. "dropped/a.rss" makes Dir/dropped, and
		/// returns the full path.
		/// </summary>
		static string Feed(string name, string xml)
		{
			string path = Path.Combine(Dir, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, "<?xml version=\"1.0\"?>\n" + xml);
			return path;
		}

		const string RSS2 = "<rss version=\"2.0\"><channel><title>News</title><link>http://example.com/</link><description>d</description></channel></rss>";
		const string OPML = "<opml version=\"1.0\"><head><title>Directory</title></head><body><outline text=\"x\" /></body></opml>";

		[Fact]
		public void StartAsksForRegistrationAndCancelQuitsBeforeAnyWindow()
		{
			// Main is static and non-public, so it is reached by reflection and given an empty
			// argument array.
			MethodInfo main = typeof(fMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			try
			{
				Form registration = null;
				List<string> seen = App.Answering(() => main.Invoke(null, new object[] { new string[0] }), (Action<Form>)delegate(Form f)
				{
					registration = f;
					// Cancel on the registration form must end Main before the main window or
					// splash exists.
					App.FindButton(f, "Cancel").PerformClick();
				});
				Assert.StartsWith("Registration", seen[0]);
				Assert.True(registration.IsDisposed);
				Assert.Null(fMain.wnd);
				Assert.Null(fMain.splash);
				Assert.NotNull(fMain.GetTime());
				Assert.NotNull(fMain.GetTime2());

				// Main hooked its report to the UI thread's unhandled exceptions.
				seen = App.Answering(() => Application.OnThreadException(new InvalidOperationException("late")), "Continue");
				Assert.StartsWith("Unexpected Error", seen[0]);
			}
			finally
			{
				// Unsubscribing here keeps the handler from outliving this test and showing
				// dialogs in later ones.
				Application.ThreadException -= new ThreadExceptionEventHandler(fMain.ThreadException);
			}
		}

		[Fact]
		public void SplashPaintsWhenMainRefreshesItBeforeTheMessageLoop()
		{
			fSplash splash = new fSplash();
			splash.Show();
			// There is no message loop yet, so Refresh forces the paint; the pixel at the centre
			// of the splash is then copied from the screen.
			splash.Refresh();
			Bitmap pixel = new Bitmap(1, 1);
			Point centre = new Point(splash.Left + splash.Width / 2, splash.Top + splash.Height / 2);
			Graphics.FromImage(pixel).CopyFromScreen(centre, Point.Empty, new Size(1, 1));
			splash.Close();
			Assert.Equal(SystemColors.ActiveCaption.ToArgb(), pixel.GetPixel(0, 0).ToArgb());
		}

		[Fact]
		public void RegisterMenuRefusesAWrongCodeAndKeepsTheStoredOnes()
		{
			string[] files = { Path.Combine(Licence, "plosconfig.dll"), Path.Combine(Licence, "solpdata.ocx") };
			// The stored files are kept here and restored or deleted in finally, so the test
			// leaves the stored registration as it found it.
			byte[][] kept = { File.Exists(files[0]) ? File.ReadAllBytes(files[0]) : null, File.Exists(files[1]) ? File.ReadAllBytes(files[1]) : null };
			try
			{
				// Known values are stored first so they can be checked unchanged after the failed
				// attempt.
				fMain.SetRegName("Earlier Name");
				fMain.SetRegCode("earlier-code");
				fMain wnd = App.Start();
				TD.SandBar.MenuButtonItem register = App.Field<TD.SandBar.MenuButtonItem>(wnd, "mnuHelpRegister");
				Assert.True(register.Visible);

				Form registration = null;
				List<string> seen = App.Answering(() => App.Click(wnd, "mnuHelpRegister"), (Action<Form>)delegate(Form f)
				{
					registration = f;
					App.Field<TextBox>(f, "txtName").Text = "Someone";
					App.Field<TextBox>(f, "txtCode").Text = "SS2K4-WRONG";
					App.FindButton(f, "Register").PerformClick();
				}, "OK", "Cancel");
				Assert.StartsWith("Registration", seen[0]);
				Assert.Contains("Invalid Registration Code", seen[1]);
				// Three things appear: the registration form handled by the delegate, then the two
				// answered with "OK" and "Cancel".
				Assert.Equal(3, seen.Count);
				Assert.True(registration.IsDisposed);
				Assert.Equal("Earlier Name", fMain.GetRegName());
				Assert.Equal("earlier-code", fMain.GetRegCode());
				Assert.True(register.Visible);
			}
			finally
			{
				for (int i = 0; i < 2; i++)
				{
					if (kept[i] == null)
					{
						File.Delete(files[i]);
					}
					else
					{
						File.WriteAllBytes(files[i], kept[i]);
					}
				}
			}
		}

		[Fact]
		public void TipsShowAtStartStepBothWaysWithWrapAndTheBoxWritesShowTips()
		{
			App.Ship("tips.xml");
			fMain wnd = App.Start();
			// tips.xml holds 8 tips, and after start CurrentTip is 1.
			Assert.Equal(8, fMain.settings.Tips.Count);
			Assert.Equal(1, fMain.settings.CurrentTip);

			App.Click(wnd, "mnuHelpTipoftheDay");
			fTipoftheDay tips = (fTipoftheDay)App.OpenForms().Find(f => f is fTipoftheDay);
			AxDHTMLEDLib.AxDHTMLEdit html = App.Field<AxDHTMLEDLib.AxDHTMLEdit>(tips, "html");
			// Opening the menu moves to tip 2 and shows it.
			Assert.Contains((string)fMain.settings.Tips[2], html.DocumentHTML);
			// Back from 2 gives 1, then 0, then wraps to 7, the last index of 8 tips.
			foreach (int expected in new int[] { 1, 0, 7 })
			{
				App.Field<Button>(tips, "cmdBack").PerformClick();
				Assert.Equal(expected, fMain.settings.CurrentTip);
			}
			Assert.Contains((string)fMain.settings.Tips[7], html.DocumentHTML);
			// Next from 7 wraps round to 0.
			App.Field<Button>(tips, "cmdNext").PerformClick();
			Assert.Equal(0, fMain.settings.CurrentTip);
			Assert.Contains((string)fMain.settings.Tips[0], html.DocumentHTML);

			// Unchecking the box writes ShowTips at once.
			App.Field<CheckBox>(tips, "chkStartup").Checked = false;
			Assert.False(fMain.settings.ShowTips);
			App.Field<Button>(tips, "cmdExit").PerformClick();
			// DoEvents lets the close finish before the form is checked.
			Application.DoEvents();
			Assert.True(tips.IsDisposed);

			// Saved on exit: the next start shows no tip, so the current one stays.
			App.Stop();
			// ShowTips is now false, so this start shows no tip and CurrentTip stays at the saved
			// 0.
			App.Start(true);
			Assert.Equal(0, fMain.settings.CurrentTip);
		}

		[Fact]
		public void TipsWithoutTipsXmlShowTheMissingPage()
		{
			File.Delete(Path.Combine(App.ExeDir, "tips.xml"));
			fMain wnd = App.Start();
			App.Click(wnd, "mnuHelpTipoftheDay");
			fTipoftheDay tips = (fTipoftheDay)App.OpenForms().Find(f => f is fTipoftheDay);
			Assert.Contains("The Tips of the Day are missing", App.Field<AxDHTMLEDLib.AxDHTMLEdit>(tips, "html").DocumentHTML);
			// With no tips.xml, Back still shows the missing page.
			App.Field<Button>(tips, "cmdBack").PerformClick();
			Assert.Contains("The Tips of the Day are missing", App.Field<AxDHTMLEDLib.AxDHTMLEdit>(tips, "html").DocumentHTML);
		}

		[Fact]
		public void AboutShowsTheVersionLineAndOKCloses()
		{
			fMain wnd = App.Start();
			string version = null;
			List<string> seen = App.Answering(() => App.Click(wnd, "mnuHelpAbout"), (Action<Form>)delegate(Form f)
			{
				version = App.Field<Label>(f, "lblTitleandVersion").Text;
				App.FindButton(f, "OK").PerformClick();
			});
			Assert.StartsWith("About Syndication Studio", seen[0]);
			// Matches e.g. "Syndication Studio 2004 (1.2.3)" at the end of the label.
			Assert.Matches(@"Syndication Studio 2004 \(\d+(\.\d+)+\)$", version);
			Assert.DoesNotContain(App.OpenForms(), f => f is fAbout);
		}

		static Exception Thrown()
		{
			// Throwing and catching gives the exception a stack trace naming Thrown, which the
			// report check relies on.
			try
			{
				throw new InvalidOperationException("Something went wrong");
			}
			catch (Exception ex)
			{
				return ex;
			}
		}

		[Fact]
		public void ErrorReportShowsTheDetailsCopiesThemAndContinueGoesOn()
		{
			fMain wnd = App.Start();
			Exception ex = Thrown();
			string report = null;
			Form dialog = null;
			List<string> seen = App.Answering(() => fMain.ThreadException(wnd, new ThreadExceptionEventArgs(ex)), (Action<Form>)delegate(Form f)
			{
				dialog = f;
				report = App.Field<TextBox>(f, "txtDebugInfo").Text;
				App.FindButton(f, "Copy").PerformClick();
				App.FindButton(f, "Continue").PerformClick();
			});
			Assert.StartsWith("Unexpected Error", seen[0]);
			Assert.Contains("Error Message: Something went wrong", report);
			Assert.Contains("Error Source: " + ex.Source, report);
			Assert.Contains("Thrown", report);
			// Copy must put exactly the report text on the clipboard.
			Assert.Equal(report, Clipboard.GetText());
			Assert.True(dialog.IsDisposed);
			Assert.True(wnd.Visible);
		}

		[Fact]
		public void ErrorReportExitEndsTheProgram()
		{
			fMain wnd = App.Start();
			App.Answering(() => fMain.ThreadException(wnd, new ThreadExceptionEventArgs(Thrown())), "Exit");
			// DoEvents processes the close that Exit started.
			Application.DoEvents();
			Assert.True(wnd.IsDisposed);
		}

		[Fact]
		public void ViewMenuShowsAndHidesEachBarWithItsCheckMark()
		{
			fMain wnd = App.Start();
			// Each menu item is paired with its bar; both start shown and checked, and two clicks
			// toggle them off and back on.
			string[,] pairs = { { "mnuViewShowToolbar", "tbStandard" }, { "mnuViewShowInsertion", "tbInsertion" }, { "mnuViewShowTools", "tbTools" }, { "mnuViewShowStatusBar", "tbStatus" } };
			for (int i = 0; i < 4; i++)
			{
				TD.SandBar.MenuButtonItem item = App.Field<TD.SandBar.MenuButtonItem>(wnd, pairs[i, 0]);
				TD.SandBar.ToolBar bar = App.Field<TD.SandBar.ToolBar>(wnd, pairs[i, 1]);
				Assert.True(item.Checked && bar.Visible);
				App.Click(wnd, pairs[i, 0]);
				Assert.False(item.Checked || bar.Visible);
				App.Click(wnd, pairs[i, 0]);
				Assert.True(item.Checked && bar.Visible);
			}
		}

		[Fact]
		public void HighlightedMenuItemsWriteTheirHintAndLeavingTheMenusWritesReady()
		{
			fMain wnd = App.Start();
			// Raising Select stands in for highlighting an item; its hint goes to the status
			// label, and ExitMenuLoop resets it to "Ready".
			App.Raise(App.Field<object>(wnd, "mnuFileOpen"), "Select", EventArgs.Empty);
			Assert.Equal("Open a document supported by Syndication Studio.", wnd.lblStatus.Text);
			App.Raise(App.Field<object>(wnd, "mnuHelpAbout"), "Select", EventArgs.Empty);
			Assert.Equal("View version and copyright information about Syndication Studio.", wnd.lblStatus.Text);
			App.Raise(App.Field<object>(wnd, "menuBar"), "ExitMenuLoop", EventArgs.Empty);
			Assert.Equal("Ready", wnd.lblStatus.Text);
		}

		[Fact]
		public void WindowMenuAndToolsBarArrangeTheOpenDocuments()
		{
			fMain wnd = App.Start();
			wnd.NewRSS2();
			wnd.NewOPML();
			wnd.NewAtom();
			// DoEvents lets the three new documents be laid out before their positions are read.
			Application.DoEvents();
			Form[] docs = wnd.MdiChildren;
			Assert.Equal(3, docs.Length);

			// Tiling vertically shares one Top and gives each document its own Left; tiling
			// horizontally is the reverse.
			App.Click(wnd, "cmdWindowTileVertical");
			Assert.All(docs, d => Assert.Equal(FormWindowState.Normal, d.WindowState));
			Assert.All(docs, d => Assert.Equal(docs[0].Top, d.Top));
			Assert.Equal(3, new HashSet<int>(Array.ConvertAll(docs, d => d.Left)).Count);

			App.Click(wnd, "mnuWindowTileHorizontal");
			Assert.All(docs, d => Assert.Equal(docs[0].Left, d.Left));
			Assert.Equal(3, new HashSet<int>(Array.ConvertAll(docs, d => d.Top)).Count);

			App.Click(wnd, "mnuWindowCascade");
			Assert.Equal(3, new HashSet<int>(Array.ConvertAll(docs, d => d.Left)).Count);
			Assert.Equal(3, new HashSet<int>(Array.ConvertAll(docs, d => d.Top)).Count);
			// In a cascade each document is offset from the first by the same amount right and
			// down.
			Assert.All(docs, d => Assert.Equal(d.Left - docs[0].Left, d.Top - docs[0].Top));

			// The menu ends with the documents by title, the active one checked; picking one activates it.
			ToolStripMenuItem window = App.Field<ToolStripMenuItem>(App.Field<object>(wnd, "mnuWindow"), "item");
			// Opening it twice checks that the document entries are rebuilt, not appended: the
			// count stays 10.
			for (int open = 0; open < 2; open++)
			{
				window.ShowDropDown();
				ToolStripItemCollection items = window.DropDownItems;
				// 10 items: 7 fixed entries, then the 3 documents, so document i sits at index 10
				// - 3 + i = 7 + i.
				Assert.Equal(10, items.Count);
				for (int i = 0; i < docs.Length; i++)
				{
					ToolStripMenuItem listed = (ToolStripMenuItem)items[items.Count - docs.Length + i];
					Assert.Equal("&" + (i + 1) + " " + docs[i].Text, listed.Text);
					Assert.Equal(docs[i] == wnd.ActiveMdiChild, listed.Checked);
				}
				window.HideDropDown();
			}
			Assert.IsType<fAtom>(wnd.ActiveMdiChild);
			// Index 7 is the first listed document, the RSS 2 one.
			window.DropDownItems[7].PerformClick();
			Assert.IsType<fRSS2>(wnd.ActiveMdiChild);
			// With RSS 2 active, the category insert is on and the content insert is off.
			Assert.True(wnd.mnuInsertNewCategory.Enabled);
			Assert.False(wnd.mnuInsertNewContent.Enabled);
		}

		[Fact]
		public void SwitchingOrClosingDocumentsBringsTheCommandsOfTheOneNowActive()
		{
			fMain wnd = App.Start();
			wnd.NewRSS2();
			wnd.NewOPML();
			wnd.NewAtom();
			// Ctrl+Tab switches as a click on a title bar does: to a document already holding the focus.
			object[] ctrlTab = { new Message(), Keys.Control | Keys.Tab };
			MethodInfo key = typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
			// Trace: documents were made RSS 2, OPML, Atom; from Atom, Ctrl+Tab goes to OPML, then
			// to RSS 2.
			key.Invoke(wnd.ActiveMdiChild, ctrlTab);
			Assert.IsType<fOPML>(wnd.ActiveMdiChild);
			Assert.True(wnd.mnuFileSave.Enabled);
			Assert.False(wnd.mnuInsertNewContent.Enabled);
			Assert.False(wnd.mnuToolsSpecificationValidator.Enabled);
			key.Invoke(wnd.ActiveMdiChild, ctrlTab);
			Assert.IsType<fRSS2>(wnd.ActiveMdiChild);
			Assert.True(wnd.mnuInsertNewCategory.Enabled);
			Assert.True(wnd.mnuToolsSpecificationValidator.Enabled);

			// Closing RSS 2 activates Atom, and the commands follow it.
			App.Click(wnd, "mnuFileClose");
			Assert.IsType<fAtom>(wnd.ActiveMdiChild);
			Assert.True(wnd.mnuInsertNewContent.Enabled);
			Assert.False(wnd.mnuInsertNewCategory.Enabled);
			// With no document left, Save and the validator are off.
			App.Click(wnd, "mnuFileCloseAll");
			Assert.False(wnd.mnuFileSave.Enabled);
			Assert.False(wnd.mnuToolsSpecificationValidator.Enabled);
		}

		[Fact]
		public void InterfaceStylePicksItsRendererAndAnUnknownOneKeepsTheLast()
		{
			fMain wnd = App.Start();
			// Styles and renderers pair by index; "Unknown" expects the Media Player renderer
			// because the previous style stays in force.
			string[] styles = { "Visual Studio 2005", "Office 2003", "Office 2002", "Media Player", "Unknown" };
			Type[] renderers = { typeof(TD.SandBar.WhidbeyRenderer), typeof(TD.SandBar.Office2003Renderer), typeof(TD.SandBar.Office2002Renderer), typeof(MediaPlayerRenderer), typeof(MediaPlayerRenderer) };
			TD.SandBar.ToolBar status = App.Field<TD.SandBar.ToolBar>(wnd, "tbStatus");
			for (int i = 0; i < styles.Length; i++)
			{
				fMain.settings.Style = styles[i];
				wnd.RefreshStyle();
				Assert.IsType(renderers[i], wnd.sandBarManager.Renderer);
				// The status bar must use the same renderer instance as the manager.
				Assert.Same(wnd.sandBarManager.Renderer, status.Renderer);
			}
		}

		[Fact]
		public void ExitSavesBoundsStateAndBarsAndTheNextStartRestoresThem()
		{
			string file = Path.Combine(App.ExeDir, "settings.xml");
			fMain wnd = App.Start();
			Assert.Null(fMain.splash);
			App.Click(wnd, "mnuViewShowInsertion");
			App.Click(wnd, "mnuViewShowStatusBar");
			wnd.Bounds = new Rectangle(30, 40, 700, 500);
			App.Click(wnd, "mnuFileExit");
			Application.DoEvents();
			Assert.True(wnd.IsDisposed);
			// Bar visibility is saved as a name and value pair, e.g. "tbInsertion,False".
			Assert.Contains("tbInsertion,False", File.ReadAllText(file));

			// The next start restores bounds and both hidden bars, while the untouched standard
			// bar stays shown.
			wnd = App.Start(true);
			Assert.Equal(new Rectangle(30, 40, 700, 500), wnd.Bounds);
			Assert.False(App.Field<TD.SandBar.ToolBar>(wnd, "tbInsertion").Visible);
			Assert.False(App.Field<TD.SandBar.MenuButtonItem>(wnd, "mnuViewShowInsertion").Checked);
			Assert.False(App.Field<TD.SandBar.ToolBar>(wnd, "tbStatus").Visible);
			Assert.False(App.Field<TD.SandBar.MenuButtonItem>(wnd, "mnuViewShowStatusBar").Checked);
			Assert.True(App.Field<TD.SandBar.ToolBar>(wnd, "tbStandard").Visible);
		}

		[Fact]
		public void CommandLineFileOpensAtStartAndAnUnreadableOneIsReported()
		{
			string feed = Feed("news.rss", RSS2);
			fMain wnd = App.Start(false, feed);
			Assert.Single(wnd.MdiChildren);
			// A document's title is its format name and the file name, e.g. "RSS 2: news.rss".
			Assert.Equal("RSS 2: news.rss", wnd.MdiChildren[0].Text);
			App.Stop();

			string text = Path.Combine(Dir, "notes.txt");
			File.WriteAllText(text, "not a feed");
			// A text file is reported as Invalid Format, and the window still starts, with no
			// document.
			List<string> seen = App.Answering(() => wnd = App.Start(false, text), "OK");
			Assert.StartsWith("Invalid Format", seen[0]);
			Assert.Empty(wnd.MdiChildren);
		}

		[Fact]
		public void DroppedFilesAndFoldersOpenEachFeedAndSkipTheRest()
		{
			fMain wnd = App.Start();
			// An empty file list still gets Move on entering, while dropped text gets None.
			DragEventArgs files = new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[0]), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
			App.Call(wnd, "OnDragEnter", files);
			Assert.Equal(DragDropEffects.Move, files.Effect);
			DragEventArgs text = new DragEventArgs(new DataObject(DataFormats.Text, "x"), 0, 0, 0, DragDropEffects.All, DragDropEffects.Move);
			App.Call(wnd, "OnDragEnter", text);
			Assert.Equal(DragDropEffects.None, text.Effect);

			string folder = Path.Combine(Dir, "dropped");
			Feed("dropped/a.rss", RSS2);
			Feed("dropped/b.opml", OPML);
			// The folder holds two feeds and a .txt file; the .txt is skipped without a message,
			// so seen stays empty though two "OK" answers are offered.
			File.WriteAllText(Path.Combine(folder, "c.txt"), "not a feed");
			string single = Feed("single.opml", OPML);
			List<string> seen = App.Answering(delegate
			{
				App.Call(wnd, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { folder, single }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));
				Application.DoEvents();
			}, "OK", "OK");
			Assert.Empty(seen);
			List<string> titles = new List<string>(Array.ConvertAll(wnd.MdiChildren, d => d.Text));
			// Sorting makes the check independent of the order the files were opened in.
			titles.Sort();
			Assert.Equal(new string[] { "OPML: b.opml", "OPML: single.opml", "RSS 2: a.rss" }, titles);
		}
	}
}
