/*
 * Optional per-day overrides for a calendar setting item, where an empty string or null means
 * unset. Apply reads the text, font, spacing and shadow members but ignores Date, Visible, Opacity
 * and Image.
 */
namespace Mivolin.ProductParsing.Elements.Attributes;

public sealed class CalendarDayStyle
{
    public int Date { get; set; }
    public string Background { get; set; } = string.Empty;
    public string Foreground { get; set; } = string.Empty;
    public string FontFamily { get; set; } = string.Empty;
    /// <summary>
    /// Null keeps the base item's font size when applied.
    /// </summary>
    public int? FontSize { get; set; }
    public Thickness? Margin { get; set; }
    public Thickness? Padding { get; set; }
    public bool? Bold { get; set; }
    public bool? Italic { get; set; }
    public bool? Underline { get; set; }
    public string AlignItems { get; set; } = string.Empty;
    public string JustifyContent { get; set; } = string.Empty;
    public string ShadowColor { get; set; } = string.Empty;
    public bool? Visible { get; set; }
    public int? Opacity { get; set; }
    public double? ShadowDistance { get; set; }
    public ImageElement? Image { get; set; }
}
