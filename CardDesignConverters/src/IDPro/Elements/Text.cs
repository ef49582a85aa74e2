/*
 * Defines combinable font style flags and the kinds of prefix or suffix affix.
 */
using System;

namespace CardDesignConverters.IDPro.Elements
{
    /// <summary>
    /// Each style is its own bit, so Bold | Italic is 3.
    /// </summary>
    [Flags]
    public enum FontStyle
    {
        Default   = 0,
        Bold      = 1,
        Italic    = 2,
        Underline = 4,
        Strikethrough = 8
    }

    public enum AffixType
    {
        /// <summary>
        /// No Affix Type
        /// </summary>
        None,
        Field,
        Text,
    }
}
