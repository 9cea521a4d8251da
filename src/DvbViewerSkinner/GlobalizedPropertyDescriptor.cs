using System;
using System.ComponentModel;
using System.Drawing.Design;


namespace DvbViewerSkinner
{
    #region Globalized PropertyDescriptor

    /// <summary>
    /// Description of property that will ensure localized names and descriptions.
    /// Source: http://www.codeproject.com/csharp/dnpropgrid.asp
    /// </summary>

    public class GlobalizedPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Wraps an existing descriptor and forwards every member except DisplayName and
        /// ShouldSerializeValue.
        /// </summary>
        private PropertyDescriptor basePropertyDescriptor;
        private object baseInstance;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="basePropertyDescriptor">Original property descriptor.</param>
        /// <param name="baseInstance">Instance that owns the property.</param>
        public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor,
            object baseInstance)
            : base(basePropertyDescriptor)
        {
            this.basePropertyDescriptor = basePropertyDescriptor;
            this.baseInstance = baseInstance;
        }


        /// <summary>
        /// Determines whether resetting an object changes its value.
        /// </summary>
        /// <param name="component">The component to test for reset capability.</param>
        /// <returns>true if resetting the component changes its value; otherwise, false.</returns>
        public override bool CanResetValue(object component)
        {
            return basePropertyDescriptor.CanResetValue(component);
        }

        /// <summary>
        /// Gets the type of the component this property is bound to.
        /// </summary>
        public override Type ComponentType
        {
            get
            {
                return basePropertyDescriptor.ComponentType;
            }
        }

        /// <summary>
        /// Gets the name that can be displayed in a window like a Properties window.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // With translation off, the name comes straight from the wrapped descriptor.
                if (!OsdControl.TranslateProperties)
                    return basePropertyDescriptor.DisplayName;

                string displayName = "";
                // Only attributes whose type is exactly DisplayNameAttribute count, so derived
                // attribute types are skipped. If several match, the last one wins. With none, or
                // an empty name, the wrapped descriptor's name is used.
                foreach (Attribute a in basePropertyDescriptor.Attributes)
                    if (a.GetType().Equals(typeof(DisplayNameAttribute)))
                        displayName = ((DisplayNameAttribute)a).Name;
                if (string.IsNullOrEmpty(displayName))
                    displayName = basePropertyDescriptor.DisplayName;

                return displayName;
            }
        }

        /// <summary>
        /// Gets the description displayed in a visual designer.
        /// </summary>
        public override string Description
        {
            get
            {
                return basePropertyDescriptor.Description;
            }
        }

        /// <summary>
        /// Gets the current value of the property on a component.
        /// </summary>
        /// <param name="component">The component with the property for which to retrieve the value.</param>
        /// <returns>The value of a property for a given component.</returns>
        public override object GetValue(object component)
        {
            return basePropertyDescriptor.GetValue(component);
        }

        /// <summary>
        /// Gets a value indicating whether this property is read-only.
        /// </summary>        
        public override bool IsReadOnly
        {
            get
            {
                return basePropertyDescriptor.IsReadOnly;
            }
        }

        /// <summary>
        /// Gets the name of the member.
        /// </summary>
        public override string Name
        {
            get
            {
                return basePropertyDescriptor.Name;
            }
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return basePropertyDescriptor.PropertyType;
            }
        }

        /// <summary>
        /// Resets the value to its default value.
        /// </summary>
        /// <param name="component">The component to reset the property on.</param>
        public override void ResetValue(object component)
        {
            basePropertyDescriptor.ResetValue(component);
        }

        /// <summary>
        /// Determines whether the value of the property needs to be persisted.
        /// </summary>
        /// <param name="component">The object to evaluate.</param>
        /// <returns>
        /// <b>true</b> if the property should be persisted; otherwise, <b>false</b>.
        /// </returns>        
        public override bool ShouldSerializeValue(object component)
        {
            // PropertyGrid shows a value in bold when this returns true. The value is compared
            // with the matching property on the type's static "Default..." instance.
            OsdControl osdControl = baseInstance as OsdControl;
            if (osdControl != null)
            {
                // Without FlattenHierarchy, only static properties declared on the instance's own
                // type are found, not those inherited from a base class.
                foreach (System.Reflection.PropertyInfo pi in baseInstance.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                {
                    if (pi.Name.StartsWith("Default"))
                    {
                        object defaultInstance = pi.GetValue(baseInstance, null);
                        // The first "Default..." property whose value is not null decides the
                        // answer; any later ones are never looked at.
                        if (defaultInstance != null)
                        {
                            System.Reflection.PropertyInfo dpi = defaultInstance.GetType().GetProperty(this.Name);
                            object defaultValue = dpi.GetValue(defaultInstance, null);
                            object instanceValue = GetValue(component);
                            // A null value counts as changed only when the default is not null.
                            // Otherwise Equals decides.
                            return instanceValue == null ? defaultValue != null : !instanceValue.Equals(defaultValue);
                        }
                    }
                }
            }

            // Subcontrols are not accessible as static instances, so they provide their own default control instance
            OsdSubcontrol osdSubcontrol = baseInstance as OsdSubcontrol;
            if (osdSubcontrol != null)
            {
                // A subcontrol that has no DefaultValue falls through to the wrapped descriptor.
                OsdSubcontrol defaultControl = osdSubcontrol.DefaultValue;
                if (defaultControl != null)
                {
                    System.Reflection.PropertyInfo defaultProperty = defaultControl.GetType().GetProperty(this.Name);
                    object defaultValue = defaultProperty.GetValue(defaultControl, null);
                    object instanceValue = GetValue(component);
                    return instanceValue == null ? defaultValue != null : !instanceValue.Equals(defaultValue);
                }
            }

            // Reached when no default instance was found for either kind of control.
            return basePropertyDescriptor.ShouldSerializeValue(component);
        }

        /// <summary>
        /// Sets the value of the component to a different value.
        /// </summary>
        /// <param name="component">The component on which to set the value.</param>
        /// <param name="value">The new value.</param>
        public override void SetValue(object component, object value)
        {
            basePropertyDescriptor.SetValue(component, value);
        }
    }

    #endregion
}
