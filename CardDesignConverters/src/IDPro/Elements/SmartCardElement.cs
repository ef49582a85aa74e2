/*
 * A smart card element whose settings are all strings except Retries: a position, a program path
 * with Arguments, Fields, a status file, EsnArguments, and a Mifare field and format.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace CardDesignConverters.IDPro.Elements 
{
	public class SmartCardElement : Element
	{
		public string Position { get; set; }
		public string ProgramPath { get; set; }
		public string Fields { get; set; }
		public string Arguments { get; set; }
		public string StatusFile { get; set; }
		public int Retries { get; set; }
		public string EsnArguments { get; set; }
		public string MifareField { get; set; }
		public string MifareFormat { get; set; }
	}
}
