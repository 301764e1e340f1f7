using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Elements;

/// <summary>
/// Logo element whose asset identity depends on CustomLogo: a custom logo is exposed as an image
/// source, otherwise as a sticker asset.
/// </summary>
public sealed class LogoElement : BaseElement, IElementWithLocation, IElementWithImageSource, IAssetSource, IImageSource, ILogoElement
{
    public bool FlipHorizontal { get; set; }
    public bool FlipVertical { get; set; }
    public bool CustomLogo { get; set; }

    /// <summary>
    /// Only non-custom logos resolve through the asset code; a custom logo yields an empty code
    /// here so it is not looked up as a sticker.
    /// </summary>
    string IAssetSource.Code => CustomLogo ? string.Empty : ImageSource.ICode;

    AssetKind IAssetSource.AssetKind => AssetKind.Sticker;

    /// <summary>
    /// Mirror of the asset code: only a custom logo exposes its image code and source size, the
    /// rest report empty or null.
    /// </summary>
    string IImageSource.ICode => CustomLogo ? ImageSource.ICode : string.Empty;

    double? IImageSource.SourceWidth => CustomLogo ? ImageSource.Width : null;

    double? IImageSource.SourceHeight => CustomLogo ? ImageSource.Height : null;

    bool IElementWithImageSource.AllowColorSource => false;

    public LogoElement() : this(new XElement("logo"))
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
    /// Initializes a new instance of the <see cref="LogoElement"/> class.
    /// </summary>
    /// <param name="data">The element data.</param>
    public LogoElement(XElement data) : base(data)
    {
    }

    /// <summary>
    /// Double dispatch so the visitor receives the concrete LogoElement overload.
    /// </summary>
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token = default)
    {
        await visitor.VisitAsync(this, token);
    }
}
