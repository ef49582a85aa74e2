/*
 * A text item carrying its string, static, wrap and clip flags, font and style flags, horizontal
 * alignment, a bottom margin, and text and background colors. DateSettings stays null unless a
 * Date is assigned to it.
 */
using System.Windows.Media;


namespace CardDesignConverters.BadgeCreator.Items
{
	public class TextItem : Item
	{
		public string Text;

		public bool IsStatic = false;
		public bool IsWordWrapEnabled = false;
		public bool IsClippingEnabled = false;

		public string FontFamily;
		public double FontSize;
		public bool IsBold = false;
		public bool IsItalic = false;
		public bool IsUnderline = false;
		public bool IsStrikeThrough = false;

		public HorizontalAlignment HorizontalAlignment;

		public double BottomMargin = 0;

		public Color TextColor;
		public Color BackgroundColor;

		public Date DateSettings;
	}
}
