using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with image Source
/// </summary>
public interface IElementWithImageSource
{
    /// <summary>
    /// Is color source available for Element
    /// </summary>
    bool AllowColorSource { get; }
    /// <summary>
    /// Image source
    /// </summary>
    ImageSource ImageSource { get; set; }
    /// <summary>
    /// Flip image horizontally
    /// </summary>
    bool FlipHorizontal { get; set; }
    /// <summary>
    /// Flip image vertically
    /// </summary>
    bool FlipVertical { get; set; }
}
