/*
 * A magnetic stripe element with side and top placement flags and three track slots. Each slot is
 * a nested Track that holds only dynamic field and affix settings, and it is a different type from
 * BadgeCreator.Track. The three track properties stay null until they are assigned.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace CardDesignConverters.IDPro.Elements 
{
	public class MagneticStripElement : Element
	{
		public bool OnFrontSide { get; set; }
		public bool OnTop { get; set; }

		public Track Track1 { get; set; }
		public Track Track2 { get; set; }
		public Track Track3 { get; set; }

		public class Track : IDynamicFieldUser
		{
			public string DynamicFieldName { get; set; }
			public string DateFormat { get; set; }
			public bool SuppressZeroes { get; set; }
			public AffixType PrefixType { get; set; }
			public string PrefixSeparator { get; set; }
			public string PrefixValue { get; set; }
			public AffixType SuffixType { get; set; }
			public string SuffixSeparator { get; set; }
			public string SuffixValue { get; set; }
		}
	}
}
