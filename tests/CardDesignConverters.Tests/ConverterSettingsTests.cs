using CardDesigner;
using Xunit;

namespace CardDesignConverters.Tests
{
	public class ConverterSettingsTests
	{
		private static readonly DynamicFieldFormat dayMonthYear = new DynamicFieldFormat() { Type = DynamicFieldFormat.FieldType.Date, Format = "{0:dd-MM-yyyy}" };

		private readonly ConverterSettings settings = new ConverterSettings(
			new[] { "Arial", "Times New Roman" },
			new double[] { 8, 10, 14 },
			new[] { dayMonthYear });

		[Fact]
		public void GetFontFamilyName_IgnoresCase_ElseGivesFirstFamily()
		{
			Assert.Equal("Times New Roman", settings.GetFontFamilyName("TIMES NEW ROMAN"));
			Assert.Equal("Arial", settings.GetFontFamilyName("Wingdings"));
		}

		[Fact]
		public void GetNearestAvailableFontSize_GivesNearestOfferedSize()
		{
			Assert.Equal(10, settings.GetNearestAvailableFontSize(11.5));
			Assert.Equal(14, settings.GetNearestAvailableFontSize(72));
			Assert.Equal(8, settings.GetNearestAvailableFontSize(1));
		}

		[Fact]
		public void GetDynamicFieldFormat_GivesDefaultFormat_ElseNewFormat()
		{
			Assert.Same(dayMonthYear, settings.GetDynamicFieldFormat(DynamicFieldFormat.FieldType.Date, "{0:dd-MM-yyyy}"));

			DynamicFieldFormat format = settings.GetDynamicFieldFormat(DynamicFieldFormat.FieldType.Date, "{0:yyyy}");
			Assert.NotSame(dayMonthYear, format);
			Assert.Equal(DynamicFieldFormat.FieldType.Date, format.Type);
			Assert.Equal("{0:yyyy}", format.Format);
			Assert.Equal("System.DateTime", format.GetTypeName());

			Assert.Equal(DynamicFieldFormat.FieldType.String, settings.GetDynamicFieldFormat(DynamicFieldFormat.FieldType.String, "{0:dd-MM-yyyy}").Type);
		}
	}
}
