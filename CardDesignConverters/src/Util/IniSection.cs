using System;
using System.Collections.Generic;
using System.Linq;

namespace CardDesignConverters.Util
{
    /// <summary>
    /// A section of an INI file with its properties, in file order. Property names match with their case ignored.
    /// </summary>
    public class IniSection
    {
        public IniSection(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public List<IniProperty> Properties { get; } = new List<IniProperty>();

        public IniProperty this[string name]
        {
            get { return Properties.FirstOrDefault(property => string.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public bool HasProperty(string name)
        {
            return this[name] != null;
        }
    }
}
