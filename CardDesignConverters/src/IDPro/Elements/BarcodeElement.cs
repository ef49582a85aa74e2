/*
 * A barcode element that keeps its barcode type as a raw string, along with print and digit flags,
 * label font, alignment and colors, and an angle. It also holds dynamic field settings: a date
 * format string, zero suppression, and a prefix and suffix, each with a type, a value and a
 * separator. These properties satisfy IOrientable, IFontUser and IDynamicFieldUser.
 */
using System.Windows.Media;


namespace CardDesignConverters.IDPro.Elements 
{
	public class BarcodeElement : Element, IOrientable, IFontUser, IDynamicFieldUser
	{
		public string BarcodeType { get; set; }
		public bool PrintFromPattern { get; set; }
		public bool AutoDigit { get; set; }
		public bool ShowDigits { get; set; }
		public bool SecondaryFunction { get; set; }

		// IFontUser

		public string FontFamily { get; set; }
		public int FontSize { get; set; }
		public FontStyle FontStyle { get; set; }
		public HorizontalAlignment TextAlignment { get; set; }
		public bool RightToLeft { get; set; }
		public Color BackgroundColor { get; set; }
		public Color ForegroundColor { get; set; }

		public bool ShowLabel { get; set; }
		public int Angle { get; set; }
		/// <summary>
		/// Getter-only and fixed at false, so a barcode element never reports a flip.
		/// PictureElement and ImageElement let both flips be set.
		/// </summary>
		public bool FlippedHorizontally { get { return false; } }
		public bool FlippedVertically { get { return false; } }

		// IDynamicFieldUser

		public string DynamicFieldName { get; set; }
		public string DateFormat { get; set; }

		public bool SuppressZeroes { get; set; }

		public AffixType PrefixType { get; set; }
		public string PrefixValue { get; set; }
		public string PrefixSeparator { get; set; }

		public AffixType SuffixType { get; set; }
		public string SuffixValue { get; set; }
		public string SuffixSeparator { get; set; } 
	}
}
