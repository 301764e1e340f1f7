using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Elements;

/// <summary>
/// Sticker element drawn from an asset identified by its image code, with optional colour fill and
/// mirroring.
/// </summary>
public sealed class StickerElement : BaseElement, IElementWithLocation, IElementWithBorder, IElementWithShadow, IElementWithColorFill, IElementWithImageSource, IAssetSource, IElementWithMirror
{
    public bool FlipHorizontal { get; set; }
    public bool FlipVertical { get; set; }
    public MirrorDirection MirrorDirection { get; set; }

    /// <summary>
    /// The sticker asset is looked up by the image code alone, so colour fill does not change the
    /// asset identity.
    /// </summary>
    string IAssetSource.Code => ImageSource.ICode;
    AssetKind IAssetSource.AssetKind => AssetKind.Sticker;
    bool IElementWithImageSource.AllowColorSource => false;

    public StickerElement() : this(new XElement("sticker"))
    {
    }

    /// <summary>
    /// Gets or sets the location attributes.
    /// </summary>
    public Location Location { get; } = new Location();

    /// <summary>
    /// Gets or sets the image source attributes.
    /// </summary>
    public ImageSource ImageSource { get; set; } = new ImageSource();

    /// <summary>
    /// Gets or sets the border attributes.
    /// </summary>
    public Border Border { get; set; } = new Border();

    /// <summary>
    /// Gets or sets the shadow attributes.
    /// </summary>
    public Shadow Shadow { get; set; } = new Shadow();

    /// <summary>
    /// Gets or sets the color to fill the image source color.
    /// </summary>
    public string ColorFill { get; set; } = string.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="StickerElement"/> class.
    /// </summary>
    /// <param name="data">The element data.</param>
    public StickerElement(XElement data) : base(data)
    {
    }

    /// <summary>
    /// Double dispatch to the StickerElement overload of the visitor.
    /// </summary>
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token = default)
    {
        await visitor.VisitAsync(this, token);
    }
}
