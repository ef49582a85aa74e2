/*
 * Describes one magnetic track: its number, its fill character and fill length, its total length
 * and its encoding density. It also holds a list of data fields, each placed by start position and
 * length and typed as a data field, a date, a constant or a counter.
 */
using System;
using System.Collections.Generic;
using CardDesignConverters.BadgeCreator;


namespace CardDesignConverters.BadgeCreator
{
	public class Track
	{
		public int TrackNumber = 0;
		public char FillChar;
		public int FillUpTo;
		public int Length;

		public int MagneticBitsPerCharacter;
		public int BitsPerInch;

		public List<DataField> DataFields;

		/// <summary>
		/// Creates the DataFields list up front, so fields can be added straight after construction
		/// without a null check.
		/// </summary>
		public Track()
		{
			DataFields = new List<DataField>();
		}

		public class DataField
		{
			public int Number;
			public int StartPosition;
			public int Length;
			public DataFieldType Type;
			public string Data;
			public bool PrefixWithZero;
			public Date DateSettings;

			public enum DataFieldType
			{
				DataField,
				Date,
				Constant,
				Counter
			}
		}
	}
}
