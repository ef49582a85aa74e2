/*
 * A signature element that adds no members, so it keeps only its Element bounds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace CardDesignConverters.IDPro.Elements
{
	public class SignatureElement : Element
	{
	}
}
