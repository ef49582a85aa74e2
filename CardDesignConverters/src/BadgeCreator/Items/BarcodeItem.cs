/*
 * A linear barcode item that adds a symbology and a checksum choice to the shared barcode fields.
 */
namespace CardDesignConverters.BadgeCreator.Items 
{
	public class BarcodeItem : BarcodeItemBase
	{
		public BarcodeType BarcodeType;
		public ChecksumType ChecksumType;
	}
}
