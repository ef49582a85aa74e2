// Stand-in for the maker's library XamlDesigner: the design elements that BadgeCreatorConverter makes.
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;

namespace XamlDesigner
{
	public abstract class XamlShapeElement : XamlDesignElement
	{
		public XamlColor BackgroundColor { get; set; }
		public XamlDesignElementBorder Border { get; set; } = new XamlDesignElementBorder();
	}

	public class XamlRectangleElement : XamlShapeElement
	{
	}

	public class XamlEllipseElement : XamlShapeElement
	{
	}

	public class XamlTextElement : XamlDesignElement
	{
		public string Text { get; set; }
		public XamlColor TextColor { get; set; }
		public XamlColor BackgroundColor { get; set; }
		public string FontFamily { get; set; }
		public double FontSize { get; set; }
		[XmlIgnore]
		public FontStyle FontStyle { get; set; }
		[XmlIgnore]
		public FontWeight FontWeight { get; set; }
		public string TextDecorations { get; set; }
		public HorizontalAlignment AlignmentH { get; set; }
		public VerticalAlignment AlignmentV { get; set; }
		public bool WrapText { get; set; }
		public bool ClipContent { get; set; }
		public double MarginBottom { get; set; }

		[XmlElement("FontStyle")]
		public string FontStyleName
		{
			get { return new FontStyleConverter().ConvertToInvariantString(FontStyle); }
			set { FontStyle = (FontStyle)new FontStyleConverter().ConvertFromInvariantString(value); }
		}

		[XmlElement("FontWeight")]
		public string FontWeightName
		{
			get { return new FontWeightConverter().ConvertToInvariantString(FontWeight); }
			set { FontWeight = (FontWeight)new FontWeightConverter().ConvertFromInvariantString(value); }
		}

		public override IEnumerable<string> GetDynamicFieldNames()
		{
			return GetDynamicFieldNamesInTexts(Text);
		}
	}

	public class XamlImageElement : XamlDesignElement
	{
		public string Source { get; set; }
	}

	public class XamlPassportPhotoElement : XamlDesignElement
	{
	}

	public class XamlSignatureElement : XamlDesignElement
	{
	}

	public class XamlDynamicLogoElement : XamlDesignElement
	{
		public enum ImageStretchMode
		{
			Uniform,
			Zoom
		}

		public class DynamicLogo
		{
		}

		public string DynamicFieldName { get; set; }
		public ImageStretchMode StretchMode { get; set; }
		public List<DynamicLogo> DynamicLogos { get; } = new List<DynamicLogo>();

		public override IEnumerable<string> GetDynamicFieldNames()
		{
			return DynamicFieldName != null ? new[] { DynamicFieldName } : new string[0];
		}
	}

	public enum XamlBarcodeType
	{
		UPCA,
		UPCE,
		EAN13,
		EAN8,
		Code_39,
		Extended_Code_39,
		Interleave_2_of_5,
		Code_128_Auto,
		Codabar,
		ZIP,
		MSI_Plessey,
		Code_93,
		UPCE0,
		UPCE1,
		Code_128_Subset_A,
		Code_128_Subset_B,
		Code_128_Subset_C
	}

	public enum XamlBarcodeErrorCheckMethod
	{
		Default,
		None,
		Modulo10,
		UCCShippingContainerCode,
		IBMCheckDigit,
		Modulo16,
		Modulo43
	}

	public class XamlBarcodeElement : XamlDesignElement
	{
		/// <summary>
		/// The error check methods that each barcode type allows; the first is what a barcode gets
		/// when it asks for one that its type does not allow.
		/// </summary>
		public static readonly Dictionary<XamlBarcodeType, XamlBarcodeErrorCheckMethod[]> BarcodeTypeToErrorCheckMethods = new Dictionary<XamlBarcodeType, XamlBarcodeErrorCheckMethod[]>()
		{
			{ XamlBarcodeType.UPCA, new[] { XamlBarcodeErrorCheckMethod.Modulo10 } },
			{ XamlBarcodeType.UPCE, new[] { XamlBarcodeErrorCheckMethod.Modulo10 } },
			{ XamlBarcodeType.UPCE0, new[] { XamlBarcodeErrorCheckMethod.Modulo10 } },
			{ XamlBarcodeType.UPCE1, new[] { XamlBarcodeErrorCheckMethod.Modulo10 } },
			{ XamlBarcodeType.EAN13, new[] { XamlBarcodeErrorCheckMethod.Modulo10 } },
			{ XamlBarcodeType.EAN8, new[] { XamlBarcodeErrorCheckMethod.Modulo10 } },
			{ XamlBarcodeType.Code_39, new[] { XamlBarcodeErrorCheckMethod.None, XamlBarcodeErrorCheckMethod.Modulo43 } },
			{ XamlBarcodeType.Extended_Code_39, new[] { XamlBarcodeErrorCheckMethod.None, XamlBarcodeErrorCheckMethod.Modulo43 } },
			{ XamlBarcodeType.Interleave_2_of_5, new[] { XamlBarcodeErrorCheckMethod.None, XamlBarcodeErrorCheckMethod.Modulo10 } },
			{ XamlBarcodeType.Codabar, new[] { XamlBarcodeErrorCheckMethod.None, XamlBarcodeErrorCheckMethod.Modulo16, XamlBarcodeErrorCheckMethod.Modulo10 } },
			{ XamlBarcodeType.MSI_Plessey, new[] { XamlBarcodeErrorCheckMethod.Modulo10, XamlBarcodeErrorCheckMethod.IBMCheckDigit } },
			{ XamlBarcodeType.Code_93, new[] { XamlBarcodeErrorCheckMethod.Default } },
			{ XamlBarcodeType.ZIP, new[] { XamlBarcodeErrorCheckMethod.Default } },
			{ XamlBarcodeType.Code_128_Auto, new[] { XamlBarcodeErrorCheckMethod.Default } },
			{ XamlBarcodeType.Code_128_Subset_A, new[] { XamlBarcodeErrorCheckMethod.Default } },
			{ XamlBarcodeType.Code_128_Subset_B, new[] { XamlBarcodeErrorCheckMethod.Default } },
			{ XamlBarcodeType.Code_128_Subset_C, new[] { XamlBarcodeErrorCheckMethod.Default } }
		};

		public XamlBarcodeType BarcodeType { get; set; }
		public string Value { get; set; }
		public bool ShowLabel { get; set; }
		public XamlBarcodeErrorCheckMethod ErrorCheckMethod { get; set; }

		public override IEnumerable<string> GetDynamicFieldNames()
		{
			return GetDynamicFieldNamesInTexts(Value);
		}
	}

	public enum XamlBarcode2DType
	{
		Pdf417
	}

	public class XamlBarcode2DElement : XamlDesignElement
	{
		public XamlBarcode2DType Barcode2DType { get; set; }
		public string Value { get; set; }
		public bool ShowLabel { get; set; }

		public override IEnumerable<string> GetDynamicFieldNames()
		{
			return GetDynamicFieldNamesInTexts(Value);
		}
	}

	public enum CardSide
	{
		Front,
		Back
	}

	public class XamlMagstripeElement : XamlDesignElement
	{
		public string Track1 { get; set; }
		public string Track2 { get; set; }
		public string Track3 { get; set; }
		public CardSide CardSide { get; set; }

		public override IEnumerable<string> GetDynamicFieldNames()
		{
			return GetDynamicFieldNamesInTexts(Track1, Track2, Track3);
		}
	}
}
