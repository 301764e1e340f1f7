using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with a shadow
/// </summary>
public interface IElementWithShadow : IElementWithLocation
{
    /// <summary>
    /// Shadow model
    /// </summary>
    Shadow Shadow { get; set; }
}
