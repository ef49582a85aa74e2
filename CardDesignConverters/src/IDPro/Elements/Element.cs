/*
 * Base bounds for each element type here: left, top, width and height as integers.
 */
namespace CardDesignConverters.IDPro.Elements 
{
	public class Element 
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
	}
}
