/*
 * A picture element loaded from ImagePath, with aspect ratio, angle and flip settings. It has a
 * single tint color with alpha and a two-color gradient with orientation and direction, each
 * switched by its own flag, plus a flag that keeps it out of printing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;


namespace CardDesignConverters.IDPro.Elements
{
	public class PictureElement : Element, IOrientable, ITintable
	{
		public string ImagePath { get; set; }
		public bool MaintainAspectRatio { get; set; }
		public int Angle { get; set; }
		public bool FlippedHorizontally { get; set; }
		public bool FlippedVertically { get; set; }

		public bool UseTintColor { get; set; }
		public Color TintColor { get; set; }
		public int TintAlpha { get; set; }
		public bool UseTintGradient { get; set; }
		public Color TintGradientStartColor { get; set; }
		public Color TintGradientEndColor { get; set; }
		public GradientOrientation GradientOrientation { get; set; }
		public GradientDirection GradientDirection { get; set; }

		public bool NotForPrinting { get; set; }
	}
}
