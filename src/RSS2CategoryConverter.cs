namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Windows.Forms;


	/// <summary>
	/// This type converter helps make the sub items of the
	/// category alphabetical.
	/// </summary>
	public class RSS2CategoryConverter : ExpandableObjectConverter {

		/// <summary>
		/// Obvious.
		/// </summary>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			// Named properties come first in this order; any other property follows
			// alphabetically, and a name with no matching property is skipped.
			return pdc.Sort(new string[] { "Name", "Domain" });
		}

	}
}
