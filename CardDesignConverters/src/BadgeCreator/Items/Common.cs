namespace CardDesignConverters.BadgeCreator.Items
{
    /// <summary>
    /// This is the dynamic image type.
    /// </summary>
    public enum DynamicImageType
    {
        None,
        Photo,
        Signature,
        PhotoThumbnail,
        SignatureThumbnail,
        Fingerprint = 6,
    }

    /// <summary>
    /// This specifies how the dynamic image is scaled.
    /// </summary>
    public enum ScaleMode
    {
        Free,
        ActualSize,
        KeepAspectRatio,
    }

    /// <summary>
    /// This is the label position for a dynamic field.
    /// </summary>
    public enum LabelPosition
    {
        Disabled,
        BottomLeft,
        Bottom,
        BottomRight,
        TopLeft,
        Top,
        TopRight,
    }

    /// <summary>
    /// This is the type of checksum used for the barcode.
    /// </summary>
    public enum ChecksumType
    {
        None,
        Mod10,
        Mod10And10,
        Mod10IBM,
        Mod11And10IBM,
        Mod16,
        Mod43,
        Mod103,
        TwoMod10IBM,
        TwoMod47,
        Unknown
    }

    /// <summary>
    /// This is the barcode type; a design's BarCodeType number is its index.
    /// </summary>
    public enum BarcodeType
    {
        UPC_A,
        UPC_E,
        EAN_JAN_13,
        EAN_JAN_8,
        Code_39,
        Extended_Code_39,
        Interleave_2_of_5,
        Code_128_Auto,
        Codabar,
        ZIP,
        MSI_Plessey,
        Code_93,
        HIBC,
        UCC_128,
        LOGMARS,
        PDF_417,
        UPC_E0,
        UPC_E1,
        Code_128_Subset_A,
        Code_128_Subset_B,
        Code_128_Subset_C,
    }

    /// <summary>
    /// This is the type of a 2D barcode.
    /// </summary>
    public enum Barcode2DType
    {
        PDF_417,
    }

    /// <summary>
    /// This specifies the aspect ratio of an image.
    /// </summary>
    public enum AspectRatio
    {
        Free,
        ThreeByFour,
        FourByOne,
        Custom,
    }

    /// <summary>
    /// This specifies how the bitmap is scaled.
    /// </summary>
    public enum ScaleType
    {
        Clip,
        Fit,
        Scale,
    }
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
    }
}
