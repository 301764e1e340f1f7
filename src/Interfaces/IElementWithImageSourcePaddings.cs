using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with a paddings
/// </summary>
public interface IElementWithImageSourcePaddings
{
    /// <summary>
    /// Paddings model
    /// </summary>
    Paddings ImageSourcePaddings { get; set; }
}
