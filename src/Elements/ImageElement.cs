/*
 * Models a photo element: its location, cropped source location and image source, and decorations
 * such as mask, overlay, frame, border, shadow, paddings, mirroring and color filter. It also has
 * die-cut, upscale and metal-inset flags. BuildElementVisitor fills all of these from the node
 * kept in Data. The element reports its own image source code and sizes, and derives the list of
 * separate overlay, mask and frame assets it depends on.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Helpers;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Elements;
public sealed class ImageElement : BaseElement, IElementWithLocation, IElementWithImageSourceLocation, IElementWithImageSource, IElementWithMask, IElementWithOverlay, IElementWithFrame, IElementWithBorder, IElementWithShadow, IElementWithPaddings, IImageSource, IAssetSources, IElementWithMirror, IDieCutElement, IUpscaleElement, IMetalInsetElement, IElementWithColorFilter
{
    public ImageElement() : this(new XElement("image"))
    {
    }
    public bool FlipHorizontal { get; set; }
    public bool FlipVertical { get; set; }
    public bool DieCut { get; set; }
    public bool Upscale { get; set; }
    public bool MetalInset { get; set; }
    public Location Location { get; } = new();
    /// <summary>
    /// Kept apart from Location: the visitor fills it with SetImageSourceLocation rather than
    /// SetLocation.
    /// </summary>
    public Location ImageSourceLocation { get; set; } = new();
    public ImageSource ImageSource { get; set; } = new();
    public Mask Mask { get; set; } = new();
    public Overlay Overlay { get; set; } = new();
    public Frame Frame { get; set; } = new();
    public Border Border { get; set; } = new();
    public Shadow Shadow { get; set; } = new();
    public Paddings Paddings { get; set; } = new();
    public MirrorDirection MirrorDirection { get; set; }
    string IImageSource.ICode => ImageSource.ICode;
    double? IImageSource.SourceWidth => ImageSource.Width;
    double? IImageSource.SourceHeight => ImageSource.Height;
    bool IElementWithImageSource.AllowColorSource => false;
    public ImageColorFilter Filter { get; set; }

    /// <summary>
    /// Computed anew on each access. Each asset is included only when its code is non-empty, always
    /// in the order overlay, mask, frame, so the list can hold zero to three entries.
    /// </summary>
    IReadOnlyList<IAssetSource> IAssetSources.AssetSources { get {
            var sources = new List<IAssetSource>();
            if (!string.IsNullOrEmpty(Overlay.ICode))
            {
                sources.Add(new EphemeralAssetSource { AssetKind = AssetKind.Overlay, Code = Overlay.ICode });
            }
            if (!string.IsNullOrEmpty(Mask.ICode))
            {
                // The kind of a mask depends on whether an overlay is present: with an overlay
                // code it becomes ImageOverlayMask, otherwise ImageMask. For example, overlay ""
                // and mask "m1" yield a single ImageMask source, while overlay "o1" and mask "m1"
                // yield an Overlay followed by an ImageOverlayMask.
                var assetKind = string.IsNullOrEmpty(Overlay.ICode) ? AssetKind.ImageMask : AssetKind.ImageOverlayMask;
                sources.Add(new EphemeralAssetSource { AssetKind = assetKind, Code = Mask.ICode });
            }
            if (!string.IsNullOrEmpty(Frame.ICode))
            {
                sources.Add(new EphemeralAssetSource { AssetKind = AssetKind.Frame, Code = Frame.ICode });
            }
            return sources.AsReadOnly();
        } }
    public ImageElement(XElement data) : base(data)
    {
    }
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token = default)
    {
        await visitor.VisitAsync(this, token);
    }
}
