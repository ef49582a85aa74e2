/*
 * A line item that adds a direction, a color and a thickness to the shared item geometry.
 */
using System.Windows.Media;


namespace CardDesignConverters.BadgeCreator.Items
{
	public class LineItem : Item 
	{
		public LineDirection Direction;
		public Color Color;
		public double LineThickness;
	}
}
