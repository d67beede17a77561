using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;

namespace Syndication_Studio {
	/// <summary>
	/// Grid editor that opens the markup editor on a string or an AtomContentConstruct property.
	/// OK gives back the edited HTML as the property's own type; Cancel returns the old value.
	/// </summary>
	public class MarkupEditor : UITypeEditor {

		private IWindowsFormsEditorService	edSvc = null;	// service to open windows forms editor

		// this method shows the form and does a lot of the work
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {

			if (context != null && context.Instance != null && provider != null) {

				// get the service we'll use to show the form
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// if edSvc isn't null then we're cool
				if (edSvc != null) {

					UTF8Encoding enc = new UTF8Encoding();
					bool construct = context.PropertyDescriptor.PropertyType == typeof(AtomContentConstruct);

					fMarkupEditorForm f = new fMarkupEditorForm();
					f.SetupDocuments();
					if (construct) {
						f.Source = enc.GetString(((AtomContentConstruct)value).content);
					} else {
						f.Source = (string)value;
					}
					f.txtSource.Text = f.Source;
					f.txtSource.Caret.SetPos(new Compona.SourceCode.TextPoint(0, 0));

					if (f.ShowDialog() == DialogResult.OK) {
						// A new construct, not the old one changed in place, so the grid sees a
						// new value and raises PropertyValueChanged.
						if (construct) {
							AtomContentConstruct c = new AtomContentConstruct();
							c.type = "text/html";
							c.mode = "escaped";
							c.content = enc.GetBytes(f.Source);
							value = c;
						} else {
							value = f.Source;
						}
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
