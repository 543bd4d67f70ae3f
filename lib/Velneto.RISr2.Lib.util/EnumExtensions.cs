using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Velneto.RISr2.Lib.util
{
    /// <summary>
    /// Extension methods for enumeration values.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// The value's display name: its [Description], else its name with underscores as spaces
        /// and upper-case words in title case ("PRINT_LABEL" gives "Print Label").
        /// </summary>
        public static string DisplayName(this Enum value)
        {
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            if (field != null)
            {
                DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                if (description != null)
                {
                    return description.Description;
                }
            }
            string spaced = name.Replace('_', ' ');
            return spaced == spaced.ToUpperInvariant() ? CultureInfo.InvariantCulture.TextInfo.ToTitleCase(spaced.ToLowerInvariant()) : spaced;
        }
    }
}
