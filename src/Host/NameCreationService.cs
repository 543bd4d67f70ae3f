using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host
{
    /// <summary>
    /// Names the components placed on a design surface: the type name in camel case followed by
    /// the first free number ("textBox1", "textBox2" ...).
    /// </summary>
    public class NameCreationService : INameCreationService
    {
        /// <summary>The first free name for a component of that type.</summary>
        public string CreateName(IContainer container, Type dataType)
        {
            string lstrBase = char.ToLowerInvariant(dataType.Name[0]) + dataType.Name.Substring(1);
            int liNumber = 1;
            while (container != null && container.Components[lstrBase + liNumber] != null)
                liNumber++;
            return lstrBase + liNumber;
        }

        /// <summary>
        /// A name is valid when it is not empty and holds no white space; form names may hold dots.
        /// </summary>
        public bool IsValidName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            foreach (char lchChar in name)
            {
                if (char.IsWhiteSpace(lchChar))
                    return false;
            }
            return true;
        }

        /// <summary>Throws when the name is not valid.</summary>
        public void ValidateName(string name)
        {
            if (!IsValidName(name))
                throw new ArgumentException("'" + name + "' is not a valid component name.");
        }
    }
}
