using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Defines element that can be cut to fit the shape of an image source
/// </summary>
public interface IDieCutElement : IElementWithImageSource, IElementWithLocation
{
    /// <summary>
    /// Surrounding area will be cut to shape of background 
    /// </summary>
    bool DieCut { get; set; }
}
