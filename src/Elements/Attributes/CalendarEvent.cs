/*
 * A text value for a given day, with an order number.
 */
namespace Mivolin.ProductParsing.Elements.Attributes;

public sealed class CalendarEvent
{
    public int Day { get; set; }
    public int Order { get; set; }
    public string Value { get; set; } = string.Empty;
}
