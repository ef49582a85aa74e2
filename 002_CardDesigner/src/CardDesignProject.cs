using System.Windows;
using System.Xml.Schema;
using System.Xml.Serialization;

using Screencheck.ModelSupport;

using FontManagement;

namespace CardDesigner
{
	public class CardDesignProject : NotifyingModel, IXmlSerializable, IFontFamilyContainer
	{
	}
}
