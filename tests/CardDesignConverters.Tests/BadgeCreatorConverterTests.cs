using System.Reflection;
using CardDesignConverters.BadgeCreator;
using Xunit;

namespace CardDesignConverters.Tests
{
	public class BadgeCreatorConverterTests
	{
		// The converter reads WPF values at every other step, so only its dynamic text runs under Mono.
		private static string ConvertDynamicText(string badgeCreatorText)
		{
			MethodInfo method = typeof(BadgeCreatorConverter).GetMethod("ConvertDynamicText", BindingFlags.NonPublic | BindingFlags.Static);
			return (string)method.Invoke(null, new object[] { badgeCreatorText });
		}

		[Fact]
		public void ConvertDynamicText_JoinsFieldsAndQuotedLiterals()
		{
			Assert.Equal("{FirstName} {LastName}", ConvertDynamicText("FirstName + \" \" + LastName"));
			Assert.Equal("{Name} + {Company}", ConvertDynamicText("Name+\" + \"+Company"));
			Assert.Equal("{Name}", ConvertDynamicText("Name+\""));
		}
	}
}
