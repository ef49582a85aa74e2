/*
 * Holds eleven public static readonly double arrays as shared, class-level references; readonly
 * means only a static initializer or static constructor can assign them, yet array elements stay
 * writable.
 */
namespace CardDesigner
{
	public class DynamicFieldFormats
	{
		public static readonly double[] Default;
		public static readonly double[] YearMonthDate_Hyphen;
		public static readonly double[] YearMonthDate_Slash;
		public static readonly double[] DayMonthYear_Hyphen;
		public static readonly double[] DayMonthYear_Slash;
		public static readonly double[] DayMonthYear_Dot;
		public static readonly double[] MonthDayYear_Hyphen;
		public static readonly double[] MonthDayYear_Slash;
		public static readonly double[] UppercaseString;
		public static readonly double[] LowercaseString;
		public static readonly double[] CapitalizedString;
	}
}
