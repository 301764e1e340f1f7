/*
 * Represents a cover title whose markup lives in Element. It exposes that markup as two text
 * sources, with indices 0 and 1, and can push opacity and printability back into it.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Helpers;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Elements;
public sealed class CoverTitleElement : BaseElement, IElementWithLocation, IElementWithFullMarkup, IElementWithCoverColor, ITextSources
{
    public CoverTitleElement() : this(new XElement("title"))
    {
    }
    public string CoverColor { get; set; } = string.Empty;
    public Location Location { get; } = new();
    public XElement Element { get; set; } = new XElement("title");
    public CoverTitleElement(XElement data) : base(data)
    {
    }
    /// <summary>
    /// Creates a fresh list on each access. Both entries wrap the same XElement and carry the
    /// current CoverColor, and they differ only by index.
    /// </summary>
    public IReadOnlyList<ITextSource> TextSources => new List<ITextSource> { new EphemeralTextSource { Index = 0, Xml = Element, CoverColor = CoverColor }, new EphemeralTextSource { Index = 1, Xml = Element, CoverColor = CoverColor } }.AsReadOnly();
    /// <summary>
    /// Both text sources share one XElement, so the loop writes the same nodes twice with the same
    /// values. Child nodes that are missing stay missing, and booleans are written in lowercase.
    /// </summary>
    public void UpdateXml()
    {
        foreach (var source in TextSources)
        {
            var unprintable = source.Xml.Element("unprintable");
            if (unprintable is not null)
            {
                unprintable.Value = Unprintable.ToString().ToLowerInvariant();
            }
            var opacity = source.Xml.Element("opacity");
            if (opacity is not null)
            {
                opacity.Value = Opacity.ToString();
            }
        }
    }
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token = default)
    {
        await visitor.VisitAsync(this, token);
    }
}
