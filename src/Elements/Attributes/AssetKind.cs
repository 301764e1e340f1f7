namespace Mivolin.ProductParsing.Elements.Attributes;

/// <summary>
/// This enum defines kind of asset using in elements
/// </summary>
public enum AssetKind
{
    /// <summary>
    /// Element is background
    /// </summary>
    Background,
    /// <summary>
    /// Element is sticker
    /// </summary>
    Sticker,
    /// <summary>
    /// Element is overlay
    /// </summary>
    Overlay,
    /// <summary>
    /// Element is mask
    /// </summary>
    Mask,
    /// <summary>
    /// Element is frame
    /// </summary>
    Frame,
    /// <summary>
    /// Element is composition mask
    /// </summary>
    CompositionMask,
    /// <summary>
    /// Element is Qr Code
    /// </summary>
    QrCode,
    /// <summary>
    /// Element is Speach bubble
    /// </summary>
    TextBubble,
    /// <summary>
    /// Element is image mask
    /// </summary>
    ImageMask,
    /// <summary>
    /// Element is mask of image with overlay
    /// </summary>
    ImageOverlayMask,
}
