using System;

namespace CardDesigner
{
	/// <summary>
	/// A converter that turns a design of another program into a CardDesigner project.
	/// </summary>
	public interface ICardDesignConverter
	{
		CardDesignProject Convert(string path, ConverterSettings settings, Func<string, string> imageHandler);
	}
}
