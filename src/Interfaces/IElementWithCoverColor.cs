namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with a cover color
/// </summary>
public interface IElementWithCoverColor
{
    /// <summary>
    /// Cover color Code code
    /// </summary>
    string CoverColor { get; set; }
}
