/*
 * A date or time element whose Type and Format are raw strings, with its own colors and font
 * settings.
 */
using System;
using System.Windows.Media;


namespace CardDesignConverters.IDPro.Elements
{
	public class DateTimeElement : Element, IFontUser
	{
		public string Type { get; set; }
		public string Format { get; set; }
		public Color BackgroundColor { get; set; }
		public Color ForegroundColor { get; set; }
		public string FontFamily { get; set; }
		public int FontSize { get; set; }
		public FontStyle FontStyle { get; set; }
	}
}
