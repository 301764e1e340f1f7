using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Helpers;
using Mivolin.ProductParsing.Interfaces;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Elements;

/// <summary>
/// Text bubble: an image asset with paddings plus text laid out inside it.
/// </summary>
public sealed class TextBubbleElement : BaseElement, IElementWithLocation, IElementWithBorder, IElementWithShadow, IElementWithImageSource, IElementWithImageSourcePaddings, IElementWithTextSource, IAssetSource
{
    public bool FlipHorizontal { get; set; }
    public bool FlipVertical { get; set; }
    bool IElementWithImageSource.AllowColorSource => false;
    string IAssetSource.Code => ImageSource.ICode;
    AssetKind IAssetSource.AssetKind => AssetKind.TextBubble;

    /// <summary>
    /// A new text flow is built on every read, so edits to the returned XML are not kept. Text is
    /// placed at the origin with the text location size; maxHeight is unbounded so the text can
    /// grow vertically while width stays fixed.
    /// </summary>
    public ITextSource TextSource => new EphemeralTextSource
    {
        Xml = new XElement("textFlow",
            new XElement("unprintable", false),
            new XElement("opacity", 100),
            TextElement,
            new XElement("watermark", "add text here (double click)"),
            new XElement("location",
                new XElement("left", 0),
                new XElement("top", 0),
                new XElement("width", TextLocation.Width),
                new XElement("height", TextLocation.Height),
                new XElement("angle", 0)),
            new XElement("maxWidth", TextLocation.Width),
            new XElement("maxHeight", int.MaxValue))
    };

    /// <summary>
    /// Default constructor supplies an empty textBubble element for code that builds bubbles
    /// without stored data.
    /// </summary>
    public TextBubbleElement() : this(new XElement("textBubble"))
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
    /// Gets or sets the image source paddings, to fit the text.
    /// </summary>
    public Paddings ImageSourcePaddings { get; set; } = new Paddings();

    /// <summary>
    /// Gets or sets the border attributes.
    /// </summary>
    public Border Border { get; set; } = new Border();

    /// <summary>
    /// Gets or sets the shadow attributes.
    /// </summary>
    public Shadow Shadow { get; set; } = new Shadow();

    /// <summary>
    /// Gets or sets the text element (the html view).
    /// </summary>
    public XElement TextElement { get; set; } = new XElement("text");

    /// <summary>
    /// Gets or sets the text location.
    /// </summary>
    public Location TextLocation { get; } = new Location();

    /// <summary>
    /// Initializes a new instance of the <see cref="TextBubbleElement"/> class.
    /// </summary>
    /// <param name="data">The element data.</param>
    public TextBubbleElement(XElement data) : base(data)
    {
    }

    /// <summary>
    /// Double dispatch to the TextBubbleElement overload of the visitor.
    /// </summary>
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token = default)
    {
        await visitor.VisitAsync(this, token);
    }
}
