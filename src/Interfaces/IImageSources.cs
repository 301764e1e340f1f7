using System.Collections.Generic;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have collection of images used in design
/// </summary>
public interface IImageSources
{
    /// <summary>
    /// Collection of images
    /// </summary>
    public IReadOnlyList<IImageSource> ImageSources { get; }
}
