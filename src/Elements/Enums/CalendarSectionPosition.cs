namespace Mivolin.ProductParsing.Elements.Enums;

/// <summary>
/// The position of calendar widget on a calendar card
/// </summary>
public enum CalendarSectionPosition
{
    /// <summary>
    /// Default position for this product
    /// </summary>
    Default,
    /// <summary>
    /// The calendar widget should be positioned at the bottom
    /// </summary>
    Bottom,
    /// <summary>
    /// No calendar widget should appear
    /// </summary>
    None
}
