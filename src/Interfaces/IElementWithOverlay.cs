using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with overlay image
/// </summary>
public interface IElementWithOverlay : IElementWithLocation
{
    /// <summary>
    /// Overlay source
    /// </summary>
    Overlay Overlay { get; set; }
}
