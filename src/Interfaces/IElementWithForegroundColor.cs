namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with a foreground
/// </summary>
public interface IElementWithForegroundColor
{
    /// <summary>
    /// The HEX color code
    /// </summary>
    string ForegroundColor { get; set; }
}
