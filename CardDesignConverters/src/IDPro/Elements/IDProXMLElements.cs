/*
 * Declares read-only interfaces for tint, font, dynamic-field and orientation settings, plus
 * enumerations for alignment, fill, gradient and border choices. Each interface property has only
 * a getter, so code holding the interface can read these values but not set them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CardDesignConverters.IDPro.Elements
{
    #region Interfaces to simplify importing&exporting

    public interface ITintable
    {
        Color TintColor { get; }
        int TintAlpha { get; }
    }
    public interface IFontUser
    {
        string FontFamily { get; }
        int FontSize { get; }
        /// <summary>
        /// Inside this namespace, FontStyle resolves to the flags enum declared here, not
        /// System.Windows.FontStyle.
        /// </summary>
        FontStyle FontStyle { get; }
    }
    public interface IDynamicFieldUser
    {
        string DynamicFieldName { get; }
        string DateFormat { get; }
        bool SuppressZeroes { get; }
        AffixType PrefixType { get; }
        string PrefixSeparator { get; }
        string PrefixValue { get; }
        AffixType SuffixType { get; }
        string SuffixSeparator { get; }
        string SuffixValue { get; }
    }
    public interface IOrientable
    {
        int Angle { get; }
        bool FlippedHorizontally { get; }
        bool FlippedVertically { get; }
    }

    #endregion

    #region Helper Enumerations

    public enum VerticalAlignment
    {
        Top, Center, Bottom,
    }

    public enum HorizontalAlignment
    {
        Left, Center, Right,
    }

    #endregion

    #region FILL Properties

    public enum GradientOrientation
    {
        None, Horizontal, Vertical, Diagonal
    }
    /// <summary>
    /// Names share the values 1 and 2, so a value's meaning depends on GradientOrientation: with
    /// Horizontal, 1 is LeftToRight; with Vertical, it is TopToBottom.
    /// </summary>
    public enum GradientDirection
    {
        LeftToRight = 1, RightToLeft = 2,    // used for Horizontal
        TopToBottom = 1, BottomToTop = 2,    // used for Vertical
        Forward     = 1, Backward    = 2,    // used for Diagonal
    }

    public enum FillStyle
    {
        FillDefault,
        FillHatch,
        FillLinearGradient,
    }
    #endregion

    #region BORDER Properties

    public enum BorderStyle
    {
        None,
        FixedSingle,
        Fixed3D,
    }

    #endregion

}
