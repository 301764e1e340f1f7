/*
 * Represents a text block on a cover, with its markup held in a separate XElement along with a
 * cover color and location. UpdateXml writes the element's opacity and printability back into that
 * markup.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Elements;
public sealed class CoverTextElement : BaseElement, IElementWithLocation, IElementWithFullMarkup, IElementWithCoverColor, ITextSource
{
    public CoverTextElement() : this(new XElement("text"))
    {
    }
    public string CoverColor { get; set; } = string.Empty;
    public Location Location { get; } = new();
    /// <summary>
    /// As a single text source it always reports index 0 and hands out Element as its XML.
    /// </summary>
    int ITextSource.Index => 0;
    XElement ITextSource.Xml => Element;
    public XElement Element { get; set; } = new XElement("text");
    public CoverTextElement(XElement data) : base(data)
    {
    }
    /// <summary>
    /// Only existing child nodes are updated, so markup without unprintable or opacity nodes gains
    /// none. Booleans are written in lowercase, so true becomes "true", which is the form
    /// BuildElementVisitor accepts when reading.
    /// </summary>
    public void UpdateXml()
    {
        var unprintable = Element.Element("unprintable");
        if (unprintable is not null)
        {
            unprintable.Value = Unprintable.ToString().ToLowerInvariant();
        }
        var opacity = Element.Element("opacity");
        if (opacity is not null)
        {
            opacity.Value = Opacity.ToString();
        }
    }
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token)
    {
        await visitor.VisitAsync(this, token);
    }
}
