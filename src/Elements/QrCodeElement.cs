using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Elements;

/// <summary>
/// QR code element rendered as an asset whose identity includes its colours.
/// </summary>
public sealed class QrCodeElement : BaseElement, IAssetSource, IElementWithLocation, IElementWithBorder, IElementWithShadow, IElementWithImageSource, IElementWithForegroundColor, IElementWithBackgroundColor, IElementWithMirror
{
    public bool FlipHorizontal { get; set; }
    public bool FlipVertical { get; set; }
    public MirrorDirection MirrorDirection { get; set; }
    bool IElementWithImageSource.AllowColorSource => false;
    /// <summary>
    /// The asset code combines image code and both colours, so the same code in different colours
    /// yields distinct assets, e.g. "abc_#000000_#ffffff".
    /// </summary>
    string IAssetSource.Code => $"{ImageSource.ICode}_{ForegroundColor}_{BackgroundColor}";
    AssetKind IAssetSource.AssetKind => AssetKind.QrCode;

    public QrCodeElement() : this(new XElement("qrcode"))
    {
    }

    /// <summary>
    /// Gets or sets the location attributes.
    /// </summary>
    public Location Location { get; } = new Location();

    /// <summary>
    /// Gets or sets the border attributes.
    /// </summary>
    public Border Border { get; set; } = new Border();

    /// <summary>
    /// Gets or sets the shadow attributes.
    /// </summary>
    public Shadow Shadow { get; set; } = new Shadow();

    /// <summary>
    /// Gets or sets the image source attributes.
    /// </summary>
    public ImageSource ImageSource { get; set; } = new ImageSource();

    /// <summary>
    /// Gets or sets the the foreground color used to fill code, when using image source code.
    /// </summary>
    public string ForegroundColor { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the the background color, and applies transparency. 
    /// </summary>
    public string BackgroundColor { get; set; } = string.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="QrCodeElement"/> class.
    /// </summary>
    /// <param name="data">The element data.</param>
    public QrCodeElement(XElement data) : base(data)
    {
    }

    /// <summary>
    /// Double dispatch to the QrCodeElement overload of the visitor.
    /// </summary>
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token = default)
    {
        await visitor.VisitAsync(this, token);
    }
}
