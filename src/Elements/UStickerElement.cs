using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Elements;

/// <summary>
/// Sticker exposed as an image source rather than an asset, passing through the image code and
/// source size.
/// </summary>
public sealed class UStickerElement : BaseElement, IElementWithLocation, IElementWithBorder, IElementWithShadow, IElementWithColorFill, IElementWithImageSource, IImageSource, IElementWithMirror
{
    public bool FlipHorizontal { get; set; }
    public bool FlipVertical { get; set; }
    public MirrorDirection MirrorDirection { get; set; }

    bool IElementWithImageSource.AllowColorSource => false;
    /// <summary>
    /// The source size may be null when the image source has no width or height.
    /// </summary>
    string IImageSource.ICode => ImageSource.ICode;
    double? IImageSource.SourceWidth => ImageSource.Width;
    double? IImageSource.SourceHeight => ImageSource.Height;

    public UStickerElement() : this(new XElement("usticker"))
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
    /// Initializes a new instance of the <see cref="UStickerElement"/> class.
    /// </summary>
    /// <param name="data">The element data.</param>
    public UStickerElement(XElement data) : base(data)
    {
    }

    /// <summary>
    /// Double dispatch to the UStickerElement overload of the visitor.
    /// </summary>
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token = default)
    {
        await visitor.VisitAsync(this, token);
    }
}
