using System;
using System.Collections;
using System.ComponentModel;

namespace Syndication_Studio
{
	/// <summary>
	/// An object whose properties are listed at run time as PropertySpecs, so that a PropertyGrid
	/// shows and edits them. The bag keeps no values: reading a property raises GetValue and
	/// writing one raises SetValue (PropertyTable keeps them by name).
	/// </summary>
	public class PropertyBag : ICustomTypeDescriptor
	{
		private ArrayList properties = new ArrayList();

		public event PropertySpecEventHandler GetValue;
		public event PropertySpecEventHandler SetValue;

		/// <summary>
		/// The PropertySpecs the grid shows.
		/// </summary>
		public ArrayList Properties
		{
			get { return properties; }
		}

		protected virtual void OnGetValue(PropertySpecEventArgs e)
		{
			if (GetValue != null)
			{
				GetValue(this, e);
			}
		}

		protected virtual void OnSetValue(PropertySpecEventArgs e)
		{
			if (SetValue != null)
			{
				SetValue(this, e);
			}
		}

		#region ICustomTypeDescriptor

		// Everything but the properties is answered as for any other object.

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
		}

		/// <summary>
		/// One descriptor per PropertySpec, in the order of Properties. The filter attributes are
		/// not applied.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			PropertyDescriptor[] props = new PropertyDescriptor[properties.Count];
			for (int i = 0; i < properties.Count; i++)
			{
				props[i] = new PropertySpecDescriptor(this, (PropertySpec)properties[i]);
			}
			return new PropertyDescriptorCollection(props);
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion

		/// <summary>
		/// Shows one PropertySpec to the grid, and passes reads and writes to the bag's
		/// OnGetValue and OnSetValue.
		/// </summary>
		private class PropertySpecDescriptor : PropertyDescriptor
		{
			private PropertyBag bag;
			private PropertySpec spec;

			public PropertySpecDescriptor(PropertyBag bag, PropertySpec spec)
				: base(spec.Name, MakeAttributes(spec))
			{
				this.bag = bag;
				this.spec = spec;
			}

			// The grid reads the category, help text and converter from these attributes.
			private static Attribute[] MakeAttributes(PropertySpec spec)
			{
				ArrayList attrs = new ArrayList();
				if (spec.Category != null)
				{
					attrs.Add(new CategoryAttribute(spec.Category));
				}
				if (spec.Description != null)
				{
					attrs.Add(new DescriptionAttribute(spec.Description));
				}
				if (spec.ConverterType != null)
				{
					attrs.Add(new TypeConverterAttribute(spec.ConverterType));
				}
				return (Attribute[])attrs.ToArray(typeof(Attribute));
			}

			public override Type ComponentType
			{
				get { return bag.GetType(); }
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override Type PropertyType
			{
				get { return spec.Type; }
			}

			public override object GetValue(object component)
			{
				PropertySpecEventArgs e = new PropertySpecEventArgs(spec, null);
				bag.OnGetValue(e);
				return e.Value;
			}

			public override void SetValue(object component, object value)
			{
				bag.OnSetValue(new PropertySpecEventArgs(spec, value));
			}

			public override bool CanResetValue(object component)
			{
				return spec.DefaultValue != null && !spec.DefaultValue.Equals(GetValue(component));
			}

			public override void ResetValue(object component)
			{
				SetValue(component, spec.DefaultValue);
			}

			// A value that differs from the default shows in bold.
			public override bool ShouldSerializeValue(object component)
			{
				return !Object.Equals(GetValue(component), spec.DefaultValue);
			}
		}
	}
}
