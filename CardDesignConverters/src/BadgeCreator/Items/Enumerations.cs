/*
 * Enumerations that choose how a date's day, month and year parts are written and in which order
 * they appear.
 */
namespace CardDesignConverters.BadgeCreator.Items
{
  using System.ComponentModel;

  public enum DateDayFormat
  {
    OneDigitIfPossible,
    TwoDigits,
  }

  public enum DateMonthFormat
  {
    OneDigitIfPossible,
    TwoDigits,
    ShortName,
    FullName,
    ShortNameCapitalized,
    FullNameCapitalized,
  }

  public enum DateYearFormat
  {
    LastTwoDigits,
    FourDigits,
  }

  public enum DateOrder
  {
    [Description("MDY")] MonthDayYear,
    [Description("DMY")] DayMonthYear,
    [Description("YMD")] YearMonthDay,
    /// <summary>
    /// From here on the orders leave out the day, and Year keeps only the year.
    /// </summary>
    [Description("MY")] MonthYear,
    [Description("YM")] YearMonth,
    [Description("Y")] Year,
  }

  }
