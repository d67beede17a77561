using System;
using System.ComponentModel;
using System.Globalization;

namespace Syndication_Studio
{
	/// <summary>
	/// Shows a markup string on one line in a property grid. The full text is edited through
	/// MarkupEditor; text typed into the grid row is taken as it is.
	/// </summary>
	public class MarkupConverter : StringConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is string)
			{
				// Line breaks are shown as spaces.
				string text = (string)value;
				text = text.Replace("\r\n", " ");
				text = text.Replace("\n", " ");
				text = text.Replace("\r", " ");
				return text;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
