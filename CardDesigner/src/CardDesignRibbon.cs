using System.Collections.Generic;

namespace CardDesigner
{
	public enum RibbonType
	{
		Colour,
		Mono
	}

	public enum PrintOrientation
	{
		Landscape,
		Portrait
	}

	public class CardDesignRibbon
	{
		public RibbonType RibbonType { get; set; }
		public PrintOrientation Orientation { get; set; }
		public List<CardDesignLayer> Layers { get; } = new List<CardDesignLayer>();
	}
}
