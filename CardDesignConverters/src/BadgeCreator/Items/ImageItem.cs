/*
 * An image item that refers to a file by Path and carries dynamic type, scaling, aspect ratio,
 * image adjustment and border settings. On a new instance every flag is false, and Brightness,
 * Contrast, Gamma and BorderThickness are zero.
 */
using System.Windows.Media;


namespace CardDesignConverters.BadgeCreator.Items
{
	public class ImageItem : Item
	{
		public string Path;

		public DynamicImageType DynamicType;
		public ScaleType ScaleType;
		public ScaleMode ScaleMode;
		public AspectRatio AspectRatio;
		public int AspectWidth;
		public int AspectHeight;

		public bool IsStatic = false;
		public bool IsDynamicLogo = false;
		public bool IsBackgroundImage = false;
		public bool IsTransparent = false;
		public bool IsGhost = false;

		public int Brightness = 0;
		public int Contrast = 0;
		public int Gamma = 0;
		
		public Color BorderColor;
		public double BorderThickness = 0;
	}
}
