namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Defines element whose image can be upscaled
/// </summary>
public interface IUpscaleElement : IElementWithImageSource, IElementWithLocation
{
    /// <summary>
    /// Image is upscaled
    /// </summary>
    bool Upscale { get; set; }
}
