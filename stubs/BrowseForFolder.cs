// developingskills.com DsBrowseForFolderDialog: a small replacement for the folder picker, written
// from the program's caller (LocalFolderEditor). It hands on to the WinForms FolderBrowserDialog.
using System.Windows.Forms;

namespace developingskills.com
{
	public class DsBrowseForFolderDialog
	{
		private string title;
		private string caption;
		private string selectedItem;

		/// <summary>
		/// Stored only: the FolderBrowserDialog has no title of its own.
		/// </summary>
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// The text shown above the folders.
		/// </summary>
		public string Caption
		{
			get { return caption; }
			set { caption = value; }
		}

		/// <summary>
		/// The path of the folder chosen in the last ShowDialog that ended with OK.
		/// </summary>
		public string SelectedItem
		{
			get { return selectedItem; }
		}

		public DialogResult ShowDialog()
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = caption;
				dialog.SelectedPath = selectedItem;
				DialogResult result = dialog.ShowDialog();
				if (result == DialogResult.OK)
					selectedItem = dialog.SelectedPath;
				return result;
			}
		}
	}
}

// Only named in a using line; it needs one type to exist.
namespace Stresstek.DsBrowseForFolder
{
	internal class NamespacePlaceholder
	{
	}
}
