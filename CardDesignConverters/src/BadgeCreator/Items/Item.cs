/*
 * Shared base for the badge item types: a name, a position, a size, an orientation and a layer
 * number, all as public fields.
 */
using System.Xml.Linq;


namespace CardDesignConverters.BadgeCreator.Items
{
	public class Item
	{
		public string Name;
		public double X;
		public double Y;
		public double Width;
		public double Height;
		public double Orientation;
		public int Layer;
	}
}
