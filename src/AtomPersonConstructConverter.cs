/*
 * Shows a person construct in a property grid as an expandable item whose sub-properties appear in
 * a fixed order.
 */
using System;
using System.ComponentModel;

namespace Syndication_Studio
{
	public class AtomPersonConstructConverter : ExpandableObjectConverter {
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(value, attributes);

			// Sort puts these three names first, in this order; any other properties follow in
			// alphabetical order.
			return collection.Sort(new string[] {"Name", "URL", "Email"});
		}
	}
}
