using System;

namespace Syndication_Studio
{
	/// <summary>
	/// Describes one property of a PropertyBag: its name and type, the category and help text the
	/// grid shows, its default value and, where one is needed, the TypeConverter the grid uses
	/// for it (for example InterfaceStyleList).
	/// </summary>
	public class PropertySpec
	{
		private string name;
		private Type type;
		private string category;
		private string description;
		private object defaultValue;
		private Type converterType;

		public PropertySpec(string name, Type type, string category, string description, object defaultValue)
			: this(name, type, category, description, defaultValue, null)
		{
		}

		public PropertySpec(string name, Type type, string category, string description, object defaultValue, Type converterType)
		{
			this.name = name;
			this.type = type;
			this.category = category;
			this.description = description;
			this.defaultValue = defaultValue;
			this.converterType = converterType;
		}

		public string Name
		{
			get { return name; }
		}

		public Type Type
		{
			get { return type; }
		}

		public string Category
		{
			get { return category; }
		}

		public string Description
		{
			get { return description; }
		}

		/// <summary>
		/// A value equal to this one is shown as not changed, and Reset sets it back. Null means
		/// there is no default.
		/// </summary>
		public object DefaultValue
		{
			get { return defaultValue; }
		}

		/// <summary>
		/// The TypeConverter type for the property, or null for the converter of its Type.
		/// </summary>
		public Type ConverterType
		{
			get { return converterType; }
		}
	}

	/// <summary>
	/// Carries the property being read or written, and its value, to the GetValue and SetValue
	/// events of a PropertyBag.
	/// </summary>
	public class PropertySpecEventArgs : EventArgs
	{
		private PropertySpec property;
		private object val;

		public PropertySpecEventArgs(PropertySpec property, object val)
		{
			this.property = property;
			this.val = val;
		}

		public PropertySpec Property
		{
			get { return property; }
		}

		/// <summary>
		/// On GetValue the handler sets the value to show; on SetValue it holds the new value.
		/// </summary>
		public object Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
