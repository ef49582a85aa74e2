/*
 * Plain date formatting settings: the order of the parts, a separator string, and one format each
 * for day, month and year. TextItem and Track.DataField each hold one of these in DateSettings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CardDesignConverters.BadgeCreator;
using CardDesignConverters.BadgeCreator.Items;
using CardDesignConverters.IDPro;


namespace CardDesignConverters.BadgeCreator 
{
	public class Date
	{
		public DateOrder DateOrder;
		public string DateSeparator;
		public DateDayFormat DateDayFormat;
		public DateMonthFormat DateMonthFormat;
		public DateYearFormat DateYearFormat;
	}
}
