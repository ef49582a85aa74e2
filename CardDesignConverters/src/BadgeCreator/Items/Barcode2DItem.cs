/*
 * A two-dimensional barcode item that adds only its 2D symbology to the shared barcode fields.
 */
using CardDesignConverters.IDPro;


namespace CardDesignConverters.BadgeCreator.Items
{
	public class Barcode2DItem : BarcodeItemBase
	{
		public Barcode2DType BarcodeType;
	}
}
