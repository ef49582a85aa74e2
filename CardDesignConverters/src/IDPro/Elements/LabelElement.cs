/*
 * A text label element with static or dynamic text, horizontal and vertical alignment, colors, and
 * a font with an auto-reduce flag. It also has a border style and flags for printing in all
 * sections and for prompting at print time. Its dynamic field members are the same set that
 * BarcodeElement and MagneticStripElement.Track carry.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;


namespace CardDesignConverters.IDPro.Elements 
{
	public class LabelElement : Element, IFontUser, IDynamicFieldUser
	{
		public string Text { get; set; }
		public bool IsStatic { get; set; }
		public HorizontalAlignment HorizontalAlignment { get; set; }
		public VerticalAlignment VerticalAlignment { get; set; }
		public Color BackgroundColor { get; set; }
		public Color ForegroundColor { get; set; }
		public string FontFamily { get; set; }
		public int FontSize { get; set; }
		public FontStyle FontStyle { get; set; }
		public bool AutoReduceFont { get; set; }

		// IDynamicFieldUser stuff
		public string DynamicFieldName { get; set; }
		/// <summary>
		/// A raw format string, whereas on the BadgeCreator side dates are described by structured
		/// Date settings.
		/// </summary>
		public string DateFormat { get; set; }
		public bool SuppressZeroes { get; set; }
		public AffixType PrefixType { get; set; }
		public string PrefixSeparator { get; set; }
		public string PrefixValue { get; set; }
		public AffixType SuffixType { get; set; }
		public string SuffixSeparator { get; set; }
		public string SuffixValue { get; set; }

		public BorderStyle BorderStyle { get; set; }
		public bool PrintInAllSections { get; set; }
		public bool PromptAtPrint { get; set; }
	}
}
