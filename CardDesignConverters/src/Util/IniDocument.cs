using System;
using System.Collections.Generic;
using System.Linq;

namespace CardDesignConverters.Util
{
    /// <summary>
    /// The sections of an INI file, in file order. Section names match with their case ignored.
    /// </summary>
    public class IniDocument
    {
        public List<IniSection> Sections { get; } = new List<IniSection>();

        public IniSection this[string name]
        {
            get { return Sections.FirstOrDefault(section => string.Equals(section.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public bool HasSection(string name)
        {
            return this[name] != null;
        }
    }
}
