/*
 * An image element with a Gender string, a shape, a rotation angle, settable flips, and a tint
 * color with alpha. It also carries an overlay image, given by name, with its own left, top, width
 * and height, a layout string, an aspect flag, a transparent color and an alpha. Unlike
 * PictureElement, it has no flag that switches the tint on or off.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;


namespace CardDesignConverters.IDPro.Elements
{
	public class ImageElement : Element, IOrientable, ITintable
	{
		public string Gender { get; set; }
		public ImageShape Shape { get; set; }
		public int Angle { get; set; }
		public bool FlippedHorizontally { get; set; }
		public bool FlippedVertically { get; set; }
		public Color TintColor { get; set; }
		public int TintAlpha { get; set; }
		public string OverlayImage { get; set; }
		public bool OverlayImageMaintainAspectRatio { get; set; }
		public string OverlayImageLayout { get; set; }
		public int OverlayImageLeft { get; set; }
		public int OverlayImageTop { get; set; }
		public int OverlayImageWidth { get; set; }
		public int OverlayImageHeight { get; set; }
		public Color OverlayImageTransparentColor { get; set; }
		public int OverlayImageAlpha { get; set; }
	}
}
