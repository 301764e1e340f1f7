namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with background color
/// </summary>
public interface IElementWithBackgroundColor
{
    /// <summary>
    /// Background color
    /// </summary>
    string BackgroundColor { get; set; }
}
