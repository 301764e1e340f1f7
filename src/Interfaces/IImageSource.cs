namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface represents source for image
/// </summary>
public interface IImageSource
{
    /// <summary>
    /// Image code
    /// </summary>
    string ICode { get; }

    /// <summary>
    /// The width of the source file in pixels
    /// </summary>
    double? SourceWidth { get; }

    /// <summary>
    /// The height of the source file in pixels
    /// </summary>
    double? SourceHeight { get; }
}
