using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velneto.RISr2.r2Common.Controls.CustomTypDescriptor
{
    /// <summary>
    /// How many properties the designer's property grid shows for a control on the design
    /// surface: "min" (name, text, position and size, tab order, visibility, data), "basic" (min
    /// plus the Appearance and Layout categories) or "raw" (all). Only queries for browsable
    /// properties of sited design-time controls (the property grid's) are narrowed; binding and
    /// serialization still see every property.
    /// </summary>
    public class PropertyGridDisplayLevel
    {
        private static readonly string[] msMinProperties = { "Name", "Text", "Location", "Size", "TabIndex", "Visible", "Enabled" };
        private static string msLevel = string.Empty;
        private static bool msProviderAdded;

        /// <summary>
        /// Raised when the level changes.
        /// </summary>
        public static event EventHandler ProperyGridDisplayLevelChanged;

        /// <summary>
        /// The current level: "", "min", "basic" or "raw".
        /// </summary>
        public static string GetLevel()
        {
            return msLevel;
        }

        /// <summary>Shows the fewest properties.</summary>
        public static void ShowMin()
        {
            SetLevel("min");
        }

        /// <summary>Shows the common properties.</summary>
        public static void ShowBasic()
        {
            SetLevel("basic");
        }

        /// <summary>Shows every property.</summary>
        public static void ShowRaw()
        {
            SetLevel("raw");
        }

        private static void SetLevel(string level)
        {
            if (!msProviderAdded)
            {
                msProviderAdded = true;
                TypeDescriptor.AddProvider(new Provider(TypeDescriptor.GetProvider(typeof(Control))), typeof(Control));
            }
            msLevel = level;
            EventHandler handler = ProperyGridDisplayLevelChanged;
            if (handler != null)
            {
                handler(null, EventArgs.Empty);
            }
        }

        private static bool IsShown(PropertyDescriptor property)
        {
            if (Array.IndexOf(msMinProperties, property.Name) >= 0 || property.Category == "Data")
            {
                return true;
            }
            return msLevel == "basic" && (property.Category == "Appearance" || property.Category == "Layout");
        }

        private class Provider : TypeDescriptionProvider
        {
            public Provider(TypeDescriptionProvider parent)
                : base(parent)
            {
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                ICustomTypeDescriptor descriptor = base.GetTypeDescriptor(objectType, instance);
                IComponent component = instance as IComponent;
                if (component == null || component.Site == null || !component.Site.DesignMode || (msLevel != "min" && msLevel != "basic"))
                {
                    return descriptor;
                }
                return new Descriptor(descriptor);
            }
        }

        private class Descriptor : CustomTypeDescriptor
        {
            public Descriptor(ICustomTypeDescriptor parent)
                : base(parent)
            {
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                PropertyDescriptorCollection properties = base.GetProperties(attributes);
                if (attributes == null || Array.IndexOf(attributes, BrowsableAttribute.Yes) < 0)
                {
                    return properties;
                }
                return Filter(properties);
            }

            private static PropertyDescriptorCollection Filter(PropertyDescriptorCollection properties)
            {
                List<PropertyDescriptor> shown = new List<PropertyDescriptor>();
                foreach (PropertyDescriptor property in properties)
                {
                    if (IsShown(property))
                    {
                        shown.Add(property);
                    }
                }
                return new PropertyDescriptorCollection(shown.ToArray(), true);
            }
        }
    }
}
