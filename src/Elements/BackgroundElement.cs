/*
 * Defines the background element of a page, which holds flip flags, an alignment, an image source
 * and a location that are filled from its XML node.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Elements;
public sealed class BackgroundElement : BaseElement, IElementWithImageSource, IAssetSource, IElementWithLocation
{
    /// <summary>
    /// The parameterless constructor wraps an empty background node, so a visitor finds no child
    /// data and the defaults stay in place.
    /// </summary>
    public BackgroundElement() : this(new XElement("background"))
    {
    }
    public bool FlipHorizontal { get; set; }
    public bool FlipVertical { get; set; }
    public ImageSource ImageSource { get; set; } = new();
    public Location Location { get; } = new();
    /// <summary>
    /// Presents the image source code as a Background asset, so asset collection can treat this
    /// element like any other asset source.
    /// </summary>
    string IAssetSource.Code => ImageSource.ICode;
    AssetKind IAssetSource.AssetKind => AssetKind.Background;
    public BackgroundAlignment Alignment { get; set; }
    public BackgroundElement(XElement data) : base(data)
    {
    }
    /// <summary>
    /// Reports true here, whereas ImageElement reports false.
    /// </summary>
    bool IElementWithImageSource.AllowColorSource => true;
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token = default)
    {
        await visitor.VisitAsync(this, token);
    }
}
