/*
 * Drives the Conversion Wizard, its progress window and the Dynamic Dates setting through the
 * running main window. Each test opens or creates documents, triggers a menu or toolbar command
 * and answers the resulting dialogs through App.Answering, with either a delegate or button
 * captions. Choose is the wizard answer shared by the conversion tests: it records which target
 * formats were enabled before it picks one, so the tests can check that the source's own format is
 * left out. The Rss2, Atom and Rss1 fixtures and the With wrapper come from ClipboardTests. The
 * date test checks stamps against the clock with the setting on and with it off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// Tools > Conversion Wizard with its progress window, and Tools > Dynamic Dates.
	/// </summary>
	public class ConversionTests
	{
		/// <summary>Answers the wizard by choosing the given format and OK; keeps which formats it offered.</summary>
		static Action<Form> Choose(string option, List<string> offered)
		{
			// The returned delegate is the dialog handler; it reaches the option buttons by field
			// name, so renaming opAtom, opRSS1 or opRSS2 on the wizard breaks every conversion
			// test here.
			return delegate(Form f)
			{
				// The order of this array fixes the order of offered, which the tests compare as
				// exact arrays.
				foreach (string name in new string[] { "opAtom", "opRSS1", "opRSS2" })
				{
					if (App.Field<RadioButton>(f, name).Enabled)
					{
						offered.Add(name);
					}
				}
				App.Field<RadioButton>(f, option).Checked = true;
				App.FindButton(f, "OK").PerformClick();
			};
		}

		[Fact]
		public void WizardCopiesAnRss2FeedIntoANewAtomDocument()
		{
			ClipboardTests.With(delegate(fMain main)
			{
				fRSS2 two = ClipboardTests.Open<fRSS2>(main, "conv.xml", ClipboardTests.Rss2);
				List<string> offered = new List<string>();
				// seen[0] is the first dialog text reported, here the wizard's own caption.
				List<string> seen = App.Answering(delegate { App.Click(main, "cmdConversionWizard"); }, Choose("opAtom", offered));
				Assert.StartsWith("Conversion Wizard", seen[0]);
				// With an RSS 2 source, opRSS2 is not enabled, so only Atom and RSS 1 are offered.
				Assert.Equal(new string[] { "opAtom", "opRSS1" }, offered);

				fAtom atom = Assert.IsType<fAtom>(main.ActiveMdiChild);
				// The result is a new window that has never been saved, so it has no FileName.
				Assert.Null(atom.FileName);
				TreeNode feed = atom.tvDirectory.Nodes[0];
				AtomFeed af = (AtomFeed)feed.Tag;
				Assert.Equal("Two", feed.Text);
				Assert.Equal("Two", ClipboardTests.Text(af.title));
				Assert.Equal("http://two.example/", af.link);
				Assert.Equal("second", ClipboardTests.Text(af.tagline));
				// With no channel date, the feed takes its newest entry's date.
				Assert.Equal(SpecRFC822.GetDateTime("Sat, 07 Sep 2002 09:00:00 GMT"), af.DateModified);
				// Both items of the RSS 2 fixture arrive as entries in their original order, and
				// the first entry's first child node holds its content.
				Assert.Equal(2, feed.Nodes.Count);
				AtomEntry beta = (AtomEntry)feed.Nodes[0].Tag;
				Assert.Equal("urn:b", beta.id);
				Assert.Equal("B body", ClipboardTests.Text((AtomContentConstruct)feed.Nodes[0].Nodes[0].Tag));
				Assert.Equal("Gamma", ClipboardTests.Text(((AtomEntry)feed.Nodes[1].Tag).title));

				// The conversion leaves no clipboard node and no progress window behind, and the
				// source document keeps both items and is not marked changed.
				Assert.Null(fMain.clipnode);
				Assert.DoesNotContain(App.OpenForms(), f => f is fProgress);
				Assert.Equal(2, two.tvDirectory.Nodes[0].Nodes.Count);
				Assert.False(two.Dirty);
			});
		}

		[Fact]
		public void WizardConvertsAtomAndRss1FeedsToTheChosenFormat()
		{
			ClipboardTests.With(delegate(fMain main)
			{
				ClipboardTests.Open<fAtom>(main, "conv.atom", ClipboardTests.Atom);
				List<string> offered = new List<string>();
				// The menu item starts the same wizard as the toolbar button used in the previous
				// test.
				App.Answering(delegate { App.Click(main, "mnuToolsConversionWizard"); }, Choose("opRSS1", offered));
				Assert.Equal(new string[] { "opRSS1", "opRSS2" }, offered);
				fRSS1 one = Assert.IsType<fRSS1>(main.ActiveMdiChild);
				RSS1Channel channel = (RSS1Channel)one.tvDirectory.Nodes[0].Tag;
				Assert.Equal("Three", channel.title);
				Assert.Equal("http://three.example/", channel.about);
				// The RSS 1 channel keeps its date as text, so the comparison is against a string.
				Assert.Equal("2004-01-01T00:00:00Z", channel.date);
				RSS1Item item = (RSS1Item)one.tvDirectory.Nodes[0].Nodes[0].Tag;
				Assert.Equal("Dan", item.creator);

				// Opening a second document makes it the active child, and the wizard works on the
				// active child.
				ClipboardTests.Open<fRSS1>(main, "conv.rdf", ClipboardTests.Rss1);
				offered.Clear();
				App.Answering(delegate { App.Click(main, "mnuToolsConversionWizard"); }, Choose("opRSS2", offered));
				Assert.Equal(new string[] { "opAtom", "opRSS2" }, offered);
				fRSS2 two = Assert.IsType<fRSS2>(main.ActiveMdiChild);
				RSS2Channel rss2 = (RSS2Channel)two.tvDirectory.Nodes[0].Tag;
				Assert.Equal("One", rss2.title);
				Assert.Equal("first", rss2.description);
				TreeNode apple = two.tvDirectory.Nodes[0].Nodes[0];
				Assert.Equal("Apple", ((RSS2Item)apple.Tag).title);
				// The converted item carries a child node with the text fruit.
				Assert.Equal("fruit", apple.Nodes[0].Text);
			});
		}

		[Fact]
		public void WizardWarnsWithoutAFeedAndCancelMakesNothing()
		{
			ClipboardTests.With(delegate(fMain main)
			{
				// The wizard refuses both with no document open and with only an OPML directory
				// active, each time with the same warning, answered OK.
				List<string> seen = App.Answering(delegate { App.Click(main, "mnuToolsConversionWizard"); }, "OK");
				main.NewOPML();
				seen.AddRange(App.Answering(delegate { App.Click(main, "cmdConversionWizard"); }, "OK"));
				Assert.Equal(2, seen.Count);
				Assert.All(seen, s => Assert.Contains("there must be an active Atom, RSS 1 or RSS 2 document", s));

				main.NewRSS1();
				// Cancel on the wizard adds no window, so only the OPML and RSS 1 children remain.
				App.Answering(delegate { App.Click(main, "cmdConversionWizard"); }, "Cancel");
				Assert.Equal(2, main.MdiChildren.Length);
			});
		}

		[Fact]
		public void ProgressShowsEachStepAndStaysFullPastItsEstimate()
		{
			// The progress window is built directly, without the main window, so its task, action
			// and bar can be checked on their own.
			fProgress pr = new fProgress();
			try
			{
				// The estimate is 2 steps but three actions follow. The bar stays at 2, the
				// maximum, instead of going past it, and the action label shows the latest step.
				pr.SetupTask("Convert from RSS 2 to Atom", "Conversion Wizard", 2);
				pr.Show();
				pr.Action("one");
				pr.Action("two");
				pr.Action("three");
				Assert.Equal("Convert from RSS 2 to Atom", App.Field<Label>(pr, "lblTask").Text);
				Assert.Equal("three", App.Field<Label>(pr, "lblAction").Text);
				Assert.Equal(2, App.Field<ProgressBar>(pr, "pbProgress").Value);
			}
			finally
			{
				// Closing in finally keeps a failed assertion from leaving the window open for
				// later tests.
				pr.Close();
			}
		}

		[Fact]
		public void DynamicDatesMenuAndButtonToggleTheSettingAndItsCheckMark()
		{
			ClipboardTests.With(delegate(fMain main)
			{
				TD.SandBar.MenuButtonItem item = App.Field<TD.SandBar.MenuButtonItem>(main, "mnuToolsDynamicDates");
				// DynamicDates starts on. Each click, from the menu item or from the toolbar
				// button, flips the setting, and the menu's check mark follows it.
				Assert.True(fMain.settings.DynamicDates);
				Assert.True(item.Checked);
				App.Click(main, "mnuToolsDynamicDates");
				Assert.False(fMain.settings.DynamicDates);
				Assert.False(item.Checked);
				App.Click(main, "cmdDynamicDates");
				Assert.True(fMain.settings.DynamicDates);
				Assert.True(item.Checked);
			});
		}

		[Fact]
		public void DynamicDatesStampNewAndChangedItemsAndSavesOnlyWhenOn()
		{
			ClipboardTests.With(delegate(fMain main)
			{
				// One temporary file is shared by both passes and by the RSS 2 and Atom saves, and
				// each save overwrites it.
				string file = Path.Combine(Path.GetTempPath(), "ConversionTests-dates.xml");
				// The same steps run once with the setting on and once with it off.
				foreach (bool on in new bool[] { true, false })
				{
					fMain.settings.DynamicDates = on;
					// Two seconds of slack on each side absorbs clock granularity. For example, a
					// stamp at 10:00:01 lies in range when start is 09:59:59.
					DateTime start = DateTime.Now.AddSeconds(-2);
					List<DateTime> dates = new List<DateTime>();

					main.NewRSS2();
					fRSS2 two = (fRSS2)main.ActiveMdiChild;
					two.InsertNewEntry();
					RSS2Channel channel = (RSS2Channel)two.tvDirectory.Nodes[0].Tag;
					// The list gathers the stamps in order: channel and new item on insert,
					// LastBuildDate on save, the RSS 1 item's date, and Atom's created, modified
					// and issued dates.
					dates.Add(channel.PublishDate);
					dates.Add(((RSS2Item)two.tvDirectory.Nodes[0].Nodes[0].Tag).PublishDate);
					two.Save(file);
					dates.Add(channel.LastBuildDate);

					main.NewRSS1();
					fRSS1 one = (fRSS1)main.ActiveMdiChild;
					one.InsertNewEntry();
					dates.Add(((RSS1Item)one.tvDirectory.Nodes[0].Nodes[0].Tag).Date);

					main.NewAtom();
					fAtom atom = (fAtom)main.ActiveMdiChild;
					atom.InsertNewEntry();
					AtomEntry entry = (AtomEntry)atom.tvDirectory.Nodes[0].Nodes[0].Tag;
					dates.Add(entry.DateCreated);
					// Clearing modified first means the date read below can only have been set by
					// the edit's handler.
					entry.modified = null;
					// An edit in the property grid, as the grid reports it.
					PropertyGrid grid = atom.pgProperties;
					Assert.Same(entry, grid.SelectedObject);
					// Invoking the grid's protected OnPropertyValueChanged raises the same event
					// that a user edit raises, without typing any value.
					App.Call(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(grid.SelectedGridItem, null));
					dates.Add(entry.DateModified);
					atom.Save(file);
					// DateIssued is read after the save, so it checks the stamp that saving sets.
					dates.Add(entry.DateIssued);

					foreach (DateTime date in dates)
					{
						if (on)
						{
							Assert.InRange(date, start, DateTime.Now.AddSeconds(2));
						}
						else
						{
							// With the setting off, every stamp stays at DateTime.MinValue, the
							// default for a DateTime that was never set.
							Assert.Equal(DateTime.MinValue, date);
						}
					}
				}
			});
		}
	}
}
