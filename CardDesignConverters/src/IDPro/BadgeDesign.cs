/*
 * Root of an IDPro design, holding the layout, orientation, double-sided flag, print and password
 * settings, and the elements placed on the card.
 */
using System.Collections.Generic;
using CardDesignConverters.IDPro.Elements;


namespace CardDesignConverters.IDPro
{
	public class BadgeDesign
	{
		public Layout Layout { get; set; }
		public bool UpdateAllFields { get; set; }
		public bool PrintableForAllUsers { get; set; }
		public string Password { get; set; }
		public Orientation Orientation { get; set; }
		public bool IsDoubleSided { get; set; }

		public List<Element> Elements { get; set; }

		/// <summary>
		/// Elements starts as an empty list and is not null after construction, although its public
		/// setter can replace it.
		/// </summary>
		public BadgeDesign()
		{
			Elements = new List<Element>();
		}
	}
}
