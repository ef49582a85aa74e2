/*
 * Distinguishes the default image outline from an ellipse or circle.
 */
namespace CardDesignConverters.IDPro.Elements
{
    public enum ImageShape
    {
        Default,
        EllipseOrCircle,
    }
}
