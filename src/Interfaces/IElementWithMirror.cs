using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface defines element that can have a mirror reflection
/// </summary>
public interface IElementWithMirror : IElementWithLocation, IElementWithBorder
{
    /// <summary>
    /// Directions of mirror reflection
    /// </summary>
    MirrorDirection MirrorDirection { get; set; }
}
