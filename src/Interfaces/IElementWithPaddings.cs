using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with a paddings
/// </summary>
public interface IElementWithPaddings
{
    /// <summary>
    /// Paddings model
    /// </summary>
    Paddings Paddings { get; set; }
}
