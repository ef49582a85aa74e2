namespace CardDesigner
{
	public class ConverterSettings
	{
		private DynamicFieldFormat[] defaultDynamicFieldFormat;

		[System.Runtime.CompilerServices.SpecialName]
		public DynamicFieldFormat[] get_DefaultDynamicFieldFormat() {
			return defaultDynamicFieldFormat;
		}
	}
}
