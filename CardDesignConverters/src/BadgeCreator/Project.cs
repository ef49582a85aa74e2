using System.Collections.Generic;
using System.Windows.Media;
using CardDesignConverters.BadgeCreator.Items;


namespace CardDesignConverters.BadgeCreator
{
	public class Project
	{
		public Side Front = new Side();
		public Side Back = new Side();

		public bool IsSingleSided = false;
		public double CardWidth;
		public double CardHeight;
		public MagstripePosition StripePosition;

		public bool Encoding = false;
		public string EncodeFile;
		public Track[] MagstripeTracks;

		public class Side
		{
			public Color BackgroundColor;
			public List<Item> Items = new List<Item>();
		}

		public enum MagstripePosition
		{
			Top,
			Bottom
		}
	}
}
