/*
 * Lists the two corner-to-corner diagonal directions a line can take.
 */
namespace CardDesignConverters.BadgeCreator.Items
{
    public enum LineDirection
    {
        TopLeftToBottomRight,
        TopRightToBottomLeft,
    }
}
