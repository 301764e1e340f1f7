/*
 * Settable asset source built on the fly, such as the overlay, mask and frame entries an
 * ImageElement reports.
 */
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Helpers;

public class EphemeralAssetSource : IAssetSource
{
    public AssetKind AssetKind { get; set; }
    public string Code { get; set; } = string.Empty;
}
