using System;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Base class for objects shown in the property grid. Its properties come wrapped in
	/// GlobalizedPropertyDescriptor, which gives them their translated names.
	/// </summary>
	public class GlobalizedObject : ICustomTypeDescriptor
	{
		/// <summary>
		/// Built on the first GetProperties call and reused afterwards.
		/// </summary>
		private PropertyDescriptorCollection globalizedProps;

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The collection is built once, from the first call's attributes, and later calls get
			// it back whatever filter they pass.
			if (globalizedProps == null)
			{
				globalizedProps = new PropertyDescriptorCollection(null);
				// Passing true makes TypeDescriptor ignore this object's own
				// ICustomTypeDescriptor, so the lookup does not call back into these methods.
				foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(this, attributes, true))
				{
					globalizedProps.Add(new GlobalizedPropertyDescriptor(p, this));
				}
			}
			return globalizedProps;
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// Every wrapped property belongs to this object itself, so the grid reads and sets
			// values on it.
			return this;
		}
	}
}
