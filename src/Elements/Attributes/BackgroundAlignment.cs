namespace Mivolin.ProductParsing.Elements.Attributes;

/// <summary>
/// Defines alignment of background
/// </summary>
public enum BackgroundAlignment
{
    /// <summary>
    /// Background is aligned to center
    /// </summary>
    Center,
    /// <summary>
    /// Background is aligned to left
    /// </summary>
    Left,
    /// <summary>
    /// Background is aligned to right
    /// </summary>
    Right,
    /// <summary>
    /// Background is aligned to top
    /// </summary>
    Top,
    /// <summary>
    /// Background is aligned to bottom
    /// </summary>
    Bottom,
    /// <summary>
    /// Background is aligned to left page
    /// </summary>
    Leftpage,
    /// <summary>
    /// Background is aligned to right page
    /// </summary>
    Rightpage,
}
