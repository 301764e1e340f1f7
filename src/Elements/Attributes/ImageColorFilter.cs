namespace Mivolin.ProductParsing.Elements.Attributes;

/// <summary>
/// The collor of filter to apply on an image
/// </summary>
public enum ImageColorFilter
{
    /// <summary>
    /// No filter should be applied
    /// </summary>
    None,
    /// <summary>
    /// Sepia fitler should be applied (a warm brown-orange tone)
    /// </summary>
    Sepia,
    /// <summary>
    /// Black and White (grey-tone) filter should be applied
    /// </summary>
    BW
}
