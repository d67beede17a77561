using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml.Serialization;
using developingskills.com;

namespace Syndication_Studio {
	/// <summary>
	/// Grid editor that picks a local folder for OutputPath; the value it returns still goes
	/// through the OutputPath check that the folder exists.
	/// </summary>
	public class LocalFolderEditor : UITypeEditor {

		private IWindowsFormsEditorService	edSvc = null;	// service to open windows forms editor
		/// <summary>
		/// One dialog per editor instance, reused on each edit.
		/// </summary>
		private DsBrowseForFolderDialog		browser = new DsBrowseForFolderDialog();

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

					browser.Title = "Browse for Folder";
					browser.Caption = "Please select a folder below and click \"OK\", or click \"Cancel.\"";

					// Only OK replaces the value; Cancel returns the old path unchanged.
					if (browser.ShowDialog() == DialogResult.OK) {
						value = browser.SelectedItem;
					}
				}
			}
			
			return value;
		}
		
		// this determines the kind of editor we need (Drop Down, etc.)
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			// Modal shows the '...' button in the grid.
			if (context != null && context.Instance != null) {
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}
	}
}
