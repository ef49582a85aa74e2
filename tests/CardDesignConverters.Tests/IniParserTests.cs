using System.IO;
using System.Linq;
using System.Text;
using CardDesignConverters.Util;
using Xunit;

namespace CardDesignConverters.Tests
{
	public class IniParserTests
	{
		[Fact]
		public void ParseFile_ReadsSectionsAndPropertiesOfACodePage1252File()
		{
			string path = Path.GetTempFileName();
			try
			{
				File.WriteAllText(path,
					"Version=1\r\n; comment\r\n[Badge]\r\nWidth=856\r\n\r\n  ; indented comment\r\nName=Café €5\r\n[Item1]\r\nData=\"A=B\"\r\nno value here\r\n",
					Encoding.GetEncoding(1252));

				IniDocument document = IniParser.ParseFile(path, new Windows1252Encoding());

				Assert.Equal(new[] { "Badge", "Item1" }, document.Sections.Select(section => section.Name));
				Assert.Equal(new[] { "Width", "Name" }, document["Badge"].Properties.Select(property => property.Name));
				Assert.Equal("Café €5", document["BADGE"]["name"].Value);
				Assert.Equal("\"A=B\"", document["Item1"]["Data"].Value);
				Assert.Single(document["Item1"].Properties);
				Assert.True(document.HasSection("item1"));
				Assert.True(document["Badge"].HasProperty("WIDTH"));
				Assert.False(document.HasSection("Page"));
				Assert.Null(document["Page"]);
				Assert.False(document["Badge"].HasProperty("Height"));
				Assert.Null(document["Badge"]["Height"]);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
