namespace CardDesigner
{
	public class CardDesignDynamicField
	{
		public string Name { get; set; }
		public string TypeName { get; set; }
		public string TextFormat { get; set; }
	}
}
