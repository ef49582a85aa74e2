using System;
using System.Collections.Generic;
using System.Linq;

namespace CardDesigner
{
	public class ConverterSettings
	{
		private DynamicFieldFormat[] defaultDynamicFieldFormat;
		private string[] fontFamilies;
		private double[] fontSizes;

		/// <summary>
		/// The font families and font sizes that the designer offers, and its default dynamic field formats.
		/// </summary>
		public ConverterSettings(IEnumerable<string> fontFamilies, IEnumerable<double> fontSizes, IEnumerable<DynamicFieldFormat> defaultDynamicFieldFormat)
		{
			this.fontFamilies = fontFamilies.ToArray();
			this.fontSizes = fontSizes.ToArray();
			this.defaultDynamicFieldFormat = defaultDynamicFieldFormat.ToArray();
		}

		public DynamicFieldFormat[] DefaultDynamicFieldFormat
		{
			get { return defaultDynamicFieldFormat; }
		}

		/// <summary>
		/// The offered font family of that name, its case ignored; else the first offered family.
		/// </summary>
		public string GetFontFamilyName(string name)
		{
			return fontFamilies.FirstOrDefault(family => string.Equals(family, name, StringComparison.OrdinalIgnoreCase)) ?? fontFamilies.First();
		}

		public double GetNearestAvailableFontSize(double size)
		{
			return fontSizes.OrderBy(fontSize => Math.Abs(fontSize - size)).First();
		}

		/// <summary>
		/// The default format of that type and format string; else a new format of that type and format string.
		/// </summary>
		public DynamicFieldFormat GetDynamicFieldFormat(DynamicFieldFormat.FieldType type, string format)
		{
			return defaultDynamicFieldFormat.FirstOrDefault(fieldFormat => fieldFormat.Type == type && fieldFormat.Format == format)
				?? new DynamicFieldFormat() { Type = type, Format = format };
		}
	}
}
