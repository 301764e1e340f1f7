/*
 * Settable image source holding a code and an optional source width and height, either of which
 * may be null.
 */
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Helpers;

public class EphemeralImageSource : IImageSource
{
    public string ICode { get; set; } = string.Empty;
    public double? SourceWidth { get; set; }
    public double? SourceHeight { get; set; }
}
