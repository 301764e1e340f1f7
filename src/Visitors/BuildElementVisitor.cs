/*
 * Populates element objects from the XML node each one carries, using double dispatch: an
 * element's VisitAsync calls back the overload for its concrete type. Each overload first runs the
 * BaseElement overload for printability and opacity, then calls the IElementParser setters for the
 * attributes that type supports. Most of the work is synchronous; the calendar overload awaits
 * recursive builds of nested image elements. The visitor holds no state beyond the parser.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Visitors;
public class BuildElementVisitor : IBuildElementVisitor
{
    private readonly IElementParser parser;
    public BuildElementVisitor(IElementParser parser)
    {
        this.parser = parser;
    }
    /// <summary>
    /// Shared first step of every overload. When a node is missing, the defaults stay in place:
    /// Unprintable stays false and Opacity stays 100.
    /// </summary>
    public Task VisitAsync(BaseElement element, CancellationToken token)
    {
        var unprintable = element.Data.Element("unprintable");
        if (unprintable is not null)
        {
            // Only the exact lowercase text "true" sets the flag; "True" or "1" gives false.
            element.Unprintable = unprintable.Value == "true";
        }
        var opacity = element.Data.Element("opacity");
        // An opacity node that is present but not an integer, such as "abc", is ignored without
        // error and the previous value is kept.
        if (opacity is { Value: var opacityValue } && int.TryParse(opacityValue, out var opacityInt))
        {
            element.Opacity = opacityInt;
        }
        return Task.CompletedTask;
    }
    public async Task VisitAsync(BackgroundElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetImageSource(element.Data, element);
    }
    /// <summary>
    /// Covers every attribute ImageElement declares. Images nested inside calendar day styles also
    /// go through this overload.
    /// </summary>
    public async Task VisitAsync(ImageElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetLocation(element.Data, element);
        parser.SetImageSource(element.Data, element);
        parser.SetDieCutImage(element.Data, element);
        parser.SetUpscaleImage(element.Data, element);
        parser.SetMetalInsetImage(element.Data, element);
        parser.SetImageSourceLocation(element.Data, element);
        parser.SetMask(element.Data, element);
        parser.SetOverlay(element.Data, element);
        parser.SetFrame(element.Data, element);
        parser.SetBorder(element.Data, element);
        parser.SetShadow(element.Data, element);
        parser.SetPaddings(element.Data, element);
        parser.SetImageColorFilter(element.Data, element);
    }
    public async Task VisitAsync(LogoElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetLocation(element.Data, element);
        parser.SetImageSource(element.Data, element);
        parser.SetLogoType(element.Data, element);
    }
    public async Task VisitAsync(StickerElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetLocation(element.Data, element);
        parser.SetImageSource(element.Data, element);
        parser.SetColorFill(element.Data, element);
        parser.SetBorder(element.Data, element);
        parser.SetShadow(element.Data, element);
    }
    /// <summary>
    /// Parses the same attributes as the sticker overload.
    /// </summary>
    public async Task VisitAsync(UStickerElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetLocation(element.Data, element);
        parser.SetImageSource(element.Data, element);
        parser.SetColorFill(element.Data, element);
        parser.SetBorder(element.Data, element);
        parser.SetShadow(element.Data, element);
    }
    public async Task VisitAsync(TextElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetLocation(element.Data, element);
        parser.SetBorder(element.Data, element);
        parser.SetShadow(element.Data, element);
        // Text markup is taken through SetXml after geometry and decorations.
        parser.SetXml(element.Data, element);
    }
    public async Task VisitAsync(CoverTitleElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetLocation(element.Data, element);
        parser.SetXml(element.Data, element);
        // Cover elements skip border and shadow and read their markup and cover color instead.
        parser.SetCoverColor(element.Data, element);
    }
    public async Task VisitAsync(CoverTextElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetLocation(element.Data, element);
        parser.SetXml(element.Data, element);
        parser.SetCoverColor(element.Data, element);
    }
    public async Task VisitAsync(QrCodeElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetLocation(element.Data, element);
        parser.SetImageSource(element.Data, element);
        parser.SetBorder(element.Data, element);
        parser.SetShadow(element.Data, element);
        // QR codes also take a background and a foreground color.
        parser.SetBackgroundColor(element.Data, element);
        parser.SetForegroundColor(element.Data, element);
    }
    public async Task VisitAsync(TextBubbleElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetLocation(element.Data, element);
        parser.SetImageSource(element.Data, element);
        parser.SetImageSourcePaddings(element.Data, element);
        parser.SetBorder(element.Data, element);
        parser.SetShadow(element.Data, element);
        // The text area is inset inside the bubble by the image-source paddings, used as fractions
        // of the bubble size. Example: width 200 and height 100 with paddings left 0.1, right
        // 0.15, top 0.2 and bottom 0.1 give X 20, Y 20, Width 200 - round(50) = 150 and Height 100
        // - round(30) = 70.
        element.TextLocation.X = (int)Math.Round(element.Location.Width * element.ImageSourcePaddings.PaddingLeft);
        element.TextLocation.Y = (int)Math.Round(element.Location.Height * element.ImageSourcePaddings.PaddingTop);
        // The width subtracts the rounded product of the summed paddings, not two separately
        // rounded insets. Math.Round rounds halves to even by default, so for example 12.5 becomes
        // 12.
        element.TextLocation.Width = element.Location.Width - (int)Math.Round(element.Location.Width * (element.ImageSourcePaddings.PaddingLeft + element.ImageSourcePaddings.PaddingRight));
        element.TextLocation.Height = element.Location.Height - (int)Math.Round(element.Location.Height * (element.ImageSourcePaddings.PaddingTop + element.ImageSourcePaddings.PaddingBottom));
        // The angle is fixed at 0 whatever the bubble's own angle is.
        element.TextLocation.Angle = 0;
        // The nested text node is stored only when it is present; otherwise TextElement keeps its
        // previous value.
        var textElement = element.Data.Element("text");
        if (textElement is not null)
        {
            element.TextElement = textElement;
        }
    }
    /// <summary>
    /// Events, styles and settings each sit in an optional container. A missing container leaves
    /// its list unchanged, and items are appended in document order without clearing the list
    /// first, so visiting the same element twice appends them again.
    /// </summary>
    public async Task VisitAsync(CalendarElement element, CancellationToken token)
    {
        await VisitAsync(element as BaseElement, token);
        parser.SetLocation(element.Data, element);
        parser.SetShadow(element.Data, element);
        parser.SetCalendarMonth(element.Data, element);
        parser.SetCalendarFirstDayOfWeek(element.Data, element);
        var events = element.Data.Element("events");
        if (events is not null)
        {
            foreach (var item in events.Elements("event"))
            {
                var calendarEvent = new CalendarEvent();
                parser.SetCalendarEvent(item, calendarEvent);
                element.Events.Add(calendarEvent);
            }
        }
        var styles = element.Data.Element("styles");
        if (styles is not null)
        {
            foreach (var item in styles.Elements("day"))
            {
                var calendarStyle = new CalendarDayStyle();
                parser.SetCalendarDayStyle(item, calendarStyle);
                var imageElement = item.Element("image");
                if (imageElement is not null)
                {
                    // Each day's image becomes a full ImageElement by recursing into the image
                    // overload, so it gets printability, opacity and every image attribute.
                    var image = new ImageElement(imageElement);
                    await VisitAsync(image, token);
                    // Days without an image leave Image unset, and CalendarElement's image-source
                    // list then skips them.
                    calendarStyle.Image = image;
                }
                element.Styles.Add(calendarStyle);
            }
        }
        var settings = element.Data.Element("settings");
        if (settings is not null)
        {
            foreach (var item in settings.Elements("setting"))
            {
                var calendarSetting = new CalendarSettingItem();
                parser.SetCalendarSettings(item, calendarSetting);
                element.Settings.Add(calendarSetting);
            }
        }
    }
}
