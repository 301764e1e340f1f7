using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with a frame
/// </summary>
public interface IElementWithFrame : IElementWithLocation
{
    /// <summary>
    /// Frame model
    /// </summary>
    Frame Frame { get; set; }
}
