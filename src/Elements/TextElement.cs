using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Elements;

/// <summary>
/// Text flow element that is itself a text source, exposing its own markup at index 0 with no cover
/// colour.
/// </summary>
public sealed class TextElement : BaseElement, IElementWithLocation, IElementWithBorder, IElementWithShadow, IElementWithFullMarkup, ITextSource
{
    int ITextSource.Index => 0;
    XElement ITextSource.Xml => Element;
    string ITextSource.CoverColor => string.Empty;

    /// <summary>
    /// Unlike the other elements, Element here is a separate text flow from the data passed to the
    /// base.
    /// </summary>
    public TextElement() : base(new XElement("textFlow"))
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
    /// Gets or sets the text element (the html view).
    /// </summary>
    public XElement Element { get; set; } = new XElement("textFlow");

    /// <summary>
    /// Initializes a new instance of the <see cref="TextElement"/> class.
    /// </summary>
    /// <param name="data">The element data.</param>
    public TextElement(XElement data) : base(data)
    {
    }

    /// <summary>
    /// Writes the unprintable and opacity values into the text element.
    /// </summary>
    public void UpdateXml()
    {
        // Only existing nodes are updated; missing unprintable or opacity nodes are not created.
        XElement? unprintable = Element.Element("unprintable");
        if (unprintable != null)
        {
            // Lower-cased so the boolean is written as "true"/"false" in XML form.
            unprintable.Value = Unprintable.ToString().ToLowerInvariant();
        }
        XElement? opacity = Element.Element("opacity");
        if (opacity != null)
        {
            opacity.Value = Opacity.ToString();
        }
    }

    /// <summary>
    /// Double dispatch to the TextElement overload of the visitor.
    /// </summary>
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token = default)
    {
        await visitor.VisitAsync(this, token);
    }
}
