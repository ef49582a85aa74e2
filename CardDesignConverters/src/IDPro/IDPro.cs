/*
 * Enumerates the layout choices and the portrait or landscape orientation.
 */
namespace CardDesignConverters.IDPro
{
    public enum Layout
    {
        Credit,
        CreditWhiteBorder,
        Label,
        Visitor,
        A4,
        A5,
    }

    public enum Orientation
    {
        Portrait,
        Landscape,
    }
}
