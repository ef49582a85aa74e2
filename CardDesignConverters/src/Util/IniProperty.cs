namespace CardDesignConverters.Util
{
    public class IniProperty
    {
        public IniProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; }
    }
}
