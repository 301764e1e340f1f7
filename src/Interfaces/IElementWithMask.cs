using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with a mask
/// </summary>
public interface IElementWithMask : IElementWithLocation
{
    /// <summary>
    /// Mask source
    /// </summary>
    Mask Mask { get; set; }
}
