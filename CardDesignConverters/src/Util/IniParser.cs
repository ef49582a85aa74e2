/*
 * Reads an INI text file line by line into an IniDocument, appending each bracketed section and
 * then the name/value properties that follow it. Blank lines and lines starting with a semicolon
 * are skipped. Lines that come before any section, or that lack '=', are dropped.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace CardDesignConverters.Util
{
    /// <summary>
    /// Utility class to parse a text-based INI file to an IniDocument object
    /// that can be used to get the ini file's sections and properties delivered as strings.
    /// </summary>
    public static class IniParser
    {
        public static IniDocument ParseFile(string path, Encoding encoding)
        {
            IniDocument result = new IniDocument();
            IniSection currentSection = null;

            using (var sr = new StreamReader(path, encoding))
            {
                while (!sr.EndOfStream)
                {
                    var li = sr.ReadLine();
                    var trim = li.Trim();

                    if (!string.IsNullOrEmpty(trim) && !trim.StartsWith(";"))
                    {
                        if (trim.StartsWith("[") && trim.EndsWith("]"))
                        {
                            // "[Main]" becomes section "Main"; a repeated name adds a second
                            // section.
                            currentSection = new IniSection(trim.Substring(1, trim.Length - 2));
                            result.Sections.Add(currentSection);
                        }
                        else if (currentSection != null && trim.Contains("="))
                        {
                            // The split uses the first '=', so "Key = a=b" gives name "Key" and
                            // the untrimmed value " a=b".
                            int split = li.IndexOf('=');
                            string name = li.Substring(0, split).Trim();
                            string value = li.Substring(split + 1, li.Length - split - 1);

                            currentSection.Properties.Add(new IniProperty(name, value));
                        }
                    }
                }
            }

            return result;
        }
    }
}
