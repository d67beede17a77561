using System.IO;
using System.Windows.Forms;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	public class MainWindowTests
	{
		[Fact]
		public void MainWindowComesUpAsMainBuildsItAndSavesSettingsOnClose()
		{
			string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "settings.xml");
			File.Delete(file);
			fMain.CommandArguments = new string[0];
			fMain.splash = new fSplash();
			fMain.splash.Show();
			fMain.wnd = new fMain();
			fMain.wnd.Show();
			Application.DoEvents();

			Assert.NotNull(fMain.settings);
			Assert.Null(fMain.splash);
			Assert.True(fMain.wnd.IsMdiContainer);
			Assert.Equal("File", fMain.wnd.mnuFile.Text.Replace("&", ""));
			Assert.Contains("tbStandard,True", fMain.wnd.sandBarManager.GetLayout(true));
			Assert.Equal("Ready", fMain.wnd.lblStatus.Text);

			fMain.wnd.Close();
			Application.DoEvents();
			Assert.True(File.Exists(file));
		}
	}
}
