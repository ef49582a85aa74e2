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
