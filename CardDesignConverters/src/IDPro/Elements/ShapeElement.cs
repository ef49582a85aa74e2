/*
 * A shape element with a type, colors, a fill flag and fill style, a border width and a rounding
 * percentage. IsGradientFilled switches a gradient fill that has its own rectangle and reverse
 * flag. It also has a hatch style string and a print-in-all-sections flag.
 */
using System.Windows.Media;


namespace CardDesignConverters.IDPro.Elements 
{
	public class ShapeElement : Element
	{
		public ShapeType ShapeType { get; set; }
		public Color BackgroundColor { get; set; }
		public Color ForegroundColor { get; set; }
		public bool IsFilled { get; set; }
		public FillStyle FillStyle { get; set; }
		public int BorderWidth { get; set; }
		public int BorderRoundingPercentage { get; set; }

		public bool IsGradientFilled { get; set; }
		public int GradientLeft { get; set; }
		public int GradientTop { get; set; }
		public int GradientWidth { get; set; }
		public int GradientHeight { get; set; }
		public bool GradientReverse { get; set; }

		public string HatchStyle { get; set; }

		public bool PrintInAllSections { get; set; }
	}
}
