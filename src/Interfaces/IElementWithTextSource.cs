using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element that have a text
/// </summary>
public interface IElementWithTextSource
{
    /// <summary>
    /// Text source
    /// </summary>
    ITextSource TextSource { get; }

    /// <summary>
    /// Text Location
    /// </summary>
    Location TextLocation { get; }
}
