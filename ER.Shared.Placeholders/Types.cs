/*
 * Two enums of options for placeholders, each value carrying a Description attribute with a
 * readable label.
 */
using System.ComponentModel;

namespace ER.Shared.Placeholders
{
    /// <summary>
    /// Original is value 0, so an unset field of this type keeps the picture's own size.
    /// </summary>
    public enum EnumPictureDimensions
    {
        [Description("Original dimensions")]
        Original,
        [Description("Adjust width to specified value (adjust height proportionally)")]
        AdjustWidth,
        [Description("Adjust height to specified value (adjust width proportionally)")]
        AdjustHeight,
        [Description("Adjust width and height to specified values")]
        AdjustWidthAndHeight,
    }

    /// <summary>
    /// DoNotChange is value 0, the default for each Formatting auto-property above that is never
    /// assigned.
    /// </summary>
    public enum EnumTextualPlaceholderFormatting
    {
        [Description("Do not change")]
        DoNotChange,
        [Description("Sentence case")]
        SentenceCase,
        [Description("Lower case")]
        LowerCase,
        [Description("Upper case")]
        UpperCase,
        [Description("Capitialize each word")]
        CapitializeEachWord,
        [Description("Toggle case")]
        ToggleCase
    }
}
