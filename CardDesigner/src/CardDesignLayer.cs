using XamlDesigner;

namespace CardDesigner
{
	public enum RibbonLayerType
	{
		Design
	}

	public class CardDesignLayer
	{
		public string Name { get; set; }
		public RibbonLayerType LayerType { get; set; }
		public XamlDesignLayer XamlLayer { get; set; }
	}
}
