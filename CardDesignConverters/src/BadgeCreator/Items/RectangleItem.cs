/*
 * A rectangle item with a color, a line thickness and a Solid flag that starts false.
 */
using System.Windows.Media;


namespace CardDesignConverters.BadgeCreator.Items
{
    public class RectangleItem : Item
    {
		public Color Color;
		public bool Solid = false;
		public double LineThickness;
    }
}
