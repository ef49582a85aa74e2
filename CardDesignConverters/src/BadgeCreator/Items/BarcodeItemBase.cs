/*
 * Abstract base for both barcode item kinds. It holds the encoded Data string, the densities, the
 * aspect, stretch, supplement and security numbers, the label position, and the label font. Each
 * numeric tuning field and each style flag starts at zero or false.
 */
using CardDesignConverters.IDPro;


namespace CardDesignConverters.BadgeCreator.Items
{
	public abstract class BarcodeItemBase : Item
	{
		public int HorizontalDensity;
		public int VerticalDensity;
		public int AspectRatio = 0;
		public int StretchFactor = 0;
		public int Supplement = 0;
		public int Security= 0;
		public string Data;
		public LabelPosition LabelPosition;

		public string FontFamily;
		public double FontSize;
		public bool IsBold = false;
		public bool IsItalic = false;
	}
}
