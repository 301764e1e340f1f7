using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element that have a border
/// </summary>
public interface IElementWithBorder : IElementWithLocation
{
    /// <summary>
    /// Border model
    /// </summary>
    Border Border { get; set; }
}
