using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velneto.RISr2.Lib
{
    /// <summary>
    /// Builds objects by identifier: every concrete <see cref="IFactorable"/> class of the base
    /// type's assembly that is, or derives from, the base type is registered under the
    /// identifier it returns (types of the assembly that cannot load are left out).
    /// </summary>
    public class BaseFactory
    {
        private readonly Dictionary<string, Type> mTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly string msDefaultIdentifier;

        /// <summary>
        /// Registers the classes of the base type; an unknown identifier builds the class
        /// registered under the default identifier.
        /// </summary>
        protected BaseFactory(Type baseType, string defaultIdentifier)
        {
            msDefaultIdentifier = defaultIdentifier;
            Type[] types;
            try
            {
                types = baseType.Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            foreach (Type type in types)
            {
                if (type == null || type.IsAbstract || !typeof(IFactorable).IsAssignableFrom(type) || !(type == baseType || type.IsSubclassOf(baseType)))
                {
                    continue;
                }
                IFactorable instance = (IFactorable)Activator.CreateInstance(type, true);
                mTypes[instance.getFactoryIdentifier()] = type;
            }
        }

        /// <summary>
        /// A new object of the class registered under the identifier (or the default one); null
        /// when neither is registered.
        /// </summary>
        public object getObject(string identifier)
        {
            Type type;
            if ((identifier == null || !mTypes.TryGetValue(identifier, out type)) && !mTypes.TryGetValue(msDefaultIdentifier, out type))
            {
                return null;
            }
            return Activator.CreateInstance(type, true);
        }
    }
}
