using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with image Source
/// </summary>
public interface IElementWithImageSourceLocation
{
    /// <summary>
    /// Element Location
    /// </summary>
    Location ImageSourceLocation { get; set; }
}
