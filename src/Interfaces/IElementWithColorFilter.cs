using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element that has color filter
/// </summary>
public interface IElementWithColorFilter : IElementWithLocation
{
    /// <summary>
    /// Filter Type
    /// </summary>
    ImageColorFilter Filter { get; set; }
}
