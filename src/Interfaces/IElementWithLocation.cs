using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with location and size
/// </summary>
public interface IElementWithLocation
{
    /// <summary>
    /// Element Location
    /// </summary>
    Location Location { get; }
}
