/*
 * Opens File > Preferences from the main window, reads every property the dialog's grid exposes,
 * sets chosen ones through their descriptors as the grid would, and presses OK or Cancel. The
 * tests then check the main window's renderer, its menu state and a new editor's grid, and the
 * settings read back after the application stops. A separate test exercises PropertyTable's
 * default and reset handling directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// File > Preferences: the settings shown in a property grid over a PropertyTable.
	/// </summary>
	public class PreferencesTests : IDisposable
	{
		/// <summary>
		/// Field initializers run for each test instance, so every Fact starts its own application,
		/// which Dispose stops.
		/// </summary>
		fMain wnd = App.Start();
		/// <summary>
		/// Cleared by any inner control that reaches past the width of its grid part, in any
		/// Preferences dialog opened by this instance.
		/// </summary>
		bool fits = true;

		public void Dispose()
		{
			App.Stop();
		}

		/// <summary>Opens Preferences, sets values as the grid does, and clicks the button.</summary>
		List<string> Preferences(Dictionary<string, object> shown, string button, params object[] values)
		{
			return App.Answering(delegate { App.Click(wnd, "mnuFilePreferences"); }, (Action<Form>)delegate(Form d)
			{
				PropertyGrid grid = App.Field<PropertyGrid>(d, "pgPreferences");
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(grid.SelectedObject);
				foreach (PropertyDescriptor p in props)
				{
					// Every value is read before any is set, so shown holds what the dialog opened
					// with.
					shown[p.Name] = p.GetValue(grid.SelectedObject);
				}
				// The grid's parts, with the buttons of its values, lie inside it.
				foreach (Control part in grid.Controls)
				{
					foreach (Control inner in part.Controls)
					{
						fits &= inner.Right <= part.Width;
					}
				}
				// values alternates display names and values, such as "Block Size", 4096. An odd
				// count would index past the end.
				for (int i = 0; i < values.Length; i += 2)
				{
					props[(string)values[i]].SetValue(grid.SelectedObject, values[i + 1]);
				}
				App.FindButton(d, button).PerformClick();
			});
		}

		[Fact]
		public void PreferencesShowTheSettingsAndOkAppliesAndKeepsThem()
		{
			// Set before the dialog opens, so the grid must show 1024 rather than the 4096 entered
			// below.
			fMain.settings.FtpBlockSize = 1024;
			Dictionary<string, object> shown = new Dictionary<string, object>();
			List<string> seen = Preferences(shown, "OK", "Interface Style", "Office 2003", "Background Color", Color.Yellow, "Line Color", Color.FromArgb(0, 128, 200),
				"Dynamic Dates", false, "Block Size", 4096, "Transfer Type", FTPTransferType.Active);
			Assert.StartsWith("Preferences", seen[0]);
			Assert.True(fits);
			// The grid exposes 18 settings, and the values checked next are the ones it opened
			// with.
			Assert.Equal(18, shown.Count);
			Assert.Equal("Visual Studio 2005", shown["Interface Style"]);
			Assert.Equal(SystemColors.Window, shown["Background Color"]);
			Assert.Equal(true, shown["Show Validator Automatically"]);
			Assert.Equal(1024, shown["Block Size"]);
			Assert.Equal(FTPFileType.ASCII, shown["File Type"]);

			// OK applies at once: the renderer, the Dynamic Dates menu check and the background of
			// a newly opened RSS 2 property grid all change.
			Assert.IsType<TD.SandBar.Office2003Renderer>(wnd.sandBarManager.Renderer);
			Assert.False(App.Field<TD.SandBar.MenuButtonItem>(wnd, "mnuToolsDynamicDates").Checked);
			App.Click(wnd, "mnuFileNewRSS2");
			Assert.Equal(Color.Yellow, ((fRSS2)wnd.ActiveMdiChild).pgProperties.ViewBackColor);

			// After the stop, Settings.Load must read back every value set through the grid.
			App.Stop();
			Settings kept = Settings.Load();
			Assert.Equal("Office 2003", kept.Style);
			Assert.Equal(Color.Yellow, kept.EditBackgroundColor);
			Assert.Equal(Color.FromArgb(0, 128, 200), kept.EditLineColor);
			Assert.False(kept.DynamicDates);
			Assert.Equal(4096, kept.FtpBlockSize);
			Assert.Equal(FTPTransferType.Active, kept.FtpTransferType);
		}

		[Fact]
		public void CancelLeavesTheSettingsAsTheyWere()
		{
			// Cancel, after values were set, must leave the stored settings, the menu check and
			// the renderer at their defaults.
			Preferences(new Dictionary<string, object>(), "Cancel", "Interface Style", "Media Player", "Show Validator Automatically", false,
				"Dynamic Dates", false);
			Assert.Equal("Visual Studio 2005", fMain.settings.Style);
			Assert.True(fMain.settings.AutoShowValidator);
			Assert.True(App.Field<TD.SandBar.MenuButtonItem>(wnd, "mnuToolsDynamicDates").Checked);
			Assert.IsType<TD.SandBar.WhidbeyRenderer>(wnd.sandBarManager.Renderer);
		}

		[Fact]
		public void TableValuesResetToTheirDefaultAndOnlyChangedOnesShowAsSet()
		{
			PropertyTable table = new PropertyTable();
			// The spec's default is 30000 and it is set to 5. A changed value counts as set and
			// can be reset; once reset it equals the default again and neither holds. A null
			// default with no value set cannot be reset and reads null.
			table.Properties.Add(new PropertySpec("Timeout", typeof(int), "FTP", "Milliseconds.", 30000));
			table.Properties.Add(new PropertySpec("Account", typeof(string), "FTP", "Account.", null));
			table["Timeout"] = 5;
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(table);
			Assert.True(props["Timeout"].ShouldSerializeValue(table));
			Assert.True(props["Timeout"].CanResetValue(table));
			props["Timeout"].ResetValue(table);
			Assert.Equal(30000, table["Timeout"]);
			Assert.False(props["Timeout"].ShouldSerializeValue(table));
			Assert.False(props["Timeout"].CanResetValue(table));
			Assert.False(props["Account"].CanResetValue(table));
			Assert.Null(props["Account"].GetValue(table));
		}
	}
}
