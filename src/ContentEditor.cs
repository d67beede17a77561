using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;

namespace Syndication_Studio {
	/// <summary>
	/// Grid editor that opens the content editor on an entry's AtomContentConstruct. The form edits
	/// a copy, which is returned on OK; Cancel returns the old value.
	/// </summary>
	public class ContentEditor : UITypeEditor {

		private IWindowsFormsEditorService	edSvc = null;	// service to open windows forms editor

		// this method shows the form and does a lot of the work
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {

			if (context != null && context.Instance != null && provider != null) {

				// get the service we'll use to show the form
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// if edSvc isn't null then we're cool
				if (edSvc != null) {

					// The clone shares the old content array, but the form only replaces it, so
					// the old value stays as it was.
					AtomContentConstruct c = ((AtomContentConstruct)value).Clone();

					fContentEditorForm f = new fContentEditorForm();
					f.content = c;
					if (context.Instance is AtomEntry) {
						f.entryname = new UTF8Encoding().GetString(((AtomEntry)context.Instance).title.content);
					}
					if (f.ShowDialog() == DialogResult.OK) {
						value = c;
					}
					f.Close();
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
