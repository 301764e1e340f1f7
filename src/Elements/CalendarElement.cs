/*
 * Holds a calendar grid element: its month, first day of week, location and shadow, plus lists of
 * events, per-day styles and settings that the build visitor fills from the XML node.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Elements;
public sealed class CalendarElement : BaseElement, IElementWithLocation, IElementWithShadow, IImageSources
{
    public CalendarElement() : this(new XElement("calendar"))
    {
    }
    public int FirstDayOfWeek { get; set; }
    public DateOnly Month { get; set; }
    public Location Location { get; } = new();
    public Shadow Shadow { get; set; } = new();
    public List<CalendarEvent> Events { get; } = new();
    public List<CalendarDayStyle> Styles { get; } = new();
    public List<CalendarSettingItem> Settings { get; } = new();
    /// <summary>
    /// Builds a new read-only list on each access from the day styles' images. OfType drops any
    /// style whose Image is null, so only days that carry an image contribute.
    /// </summary>
    IReadOnlyList<IImageSource> IImageSources.ImageSources => Styles.Select(x => x.Image).OfType<IImageSource>().ToList().AsReadOnly();
    public CalendarElement(XElement data) : base(data)
    {
    }
    public override async Task VisitAsync(IVisitor visitor, CancellationToken token)
    {
        await visitor.VisitAsync(this, token);
    }
}
