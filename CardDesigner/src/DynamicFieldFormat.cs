namespace CardDesigner
{
	public class DynamicFieldFormat
	{
		public enum FieldType
		{
			String,
			Date
		}

		public FieldType Type { get; set; }
		public string Format { get; set; }

		/// <summary>
		/// The full name of the .NET type of the field's values.
		/// </summary>
		public string GetTypeName()
		{
			return Type == FieldType.Date ? typeof(System.DateTime).FullName : typeof(string).FullName;
		}
	}
}
