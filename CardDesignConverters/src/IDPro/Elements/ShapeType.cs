/*
 * Lists the ellipse, rectangle and rounded rectangle shape kinds.
 */
namespace CardDesignConverters.IDPro.Elements
{
    public enum ShapeType
    {
        Ellipse,
        Rectangle,
        RoundedRectangle,
    }
}
