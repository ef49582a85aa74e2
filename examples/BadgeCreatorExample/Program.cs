using System;
using System.IO;
using System.Xml.Serialization;
using CardDesigner;
using CardDesignConverters.BadgeCreator;

namespace BadgeCreatorExample
{
	/// <summary>
	/// Does CardDesigner's part in an import: converts the BadgeCreator design that the argument names
	/// and writes the project's XML to standard output.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			ConverterSettings settings = new ConverterSettings(
				new[] { "Arial", "Calibri", "Times New Roman" },
				new double[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 36 },
				new DynamicFieldFormat[0]);
			ICardDesignConverter converter = new BadgeCreatorConverter();

			CardDesignProject project = converter.Convert(args[0], settings, imagePath => Path.GetFileName(imagePath));

			new XmlSerializer(typeof(CardDesignProject)).Serialize(Console.Out, project);
		}
	}
}
