/*
 * Holds the look of one calendar section. Apply layers a single day's style over a copy of it, so
 * the shared setting stays untouched.
 */
using Mivolin.ProductParsing.Elements.Enums;
using System.Collections.ObjectModel;

namespace Mivolin.ProductParsing.Elements.Attributes;

public sealed class CalendarSettingItem
{
    public CalendarSettingType Type { get; set; }
    public CalendarSectionPosition Section { get; set; }
    public string Background { get; set; } = string.Empty;
    public string Foreground { get; set; } = string.Empty;
    public string FontFamily { get; set; } = string.Empty;
    public int FontSize { get; set; }
    public int Height { get; set; }
    public Thickness Margin { get; set; }
    public Thickness Padding { get; set; }
    public bool Bold { get; set; }
    public bool Italic { get; set; }
    public bool Underline { get; set; }
    public string AlignItems { get; set; } = string.Empty;
    public string JustifyContent { get; set; } = string.Empty;
    public string ShadowColor { get; set; } = string.Empty;
    public double ShadowDistance { get; set; }
    public string BorderColor { get; set; } = string.Empty;
    public Thickness BorderWidth { get; set; }
    /// <summary>
    /// Starts as an empty read-only list so callers need no null check.
    /// </summary>
    public ReadOnlyCollection<string> Values { get; set; } = new ReadOnlyCollection<string>(new string[] { });

    /// <summary>
    /// Strings are overridden only when the style's value is non-empty, and nullable members only
    /// when they have a value. For example, a base FontSize of 12 with a null style FontSize stays
    /// 12, while a style FontSize of 20 yields 20. Type, Section, Height, BorderColor, BorderWidth
    /// and Values always come from this item.
    /// </summary>
    public CalendarSettingItem Apply(CalendarDayStyle style)
    {
        // MemberwiseClone is a shallow copy: Thickness values are copied, but the clone shares the
        // same Values collection instance.
        var clone = (CalendarSettingItem)MemberwiseClone();
        if (!string.IsNullOrEmpty(style.Background))
            clone.Background = style.Background;
        if (!string.IsNullOrEmpty(style.Foreground))
            clone.Foreground = style.Foreground;
        if (!string.IsNullOrEmpty(style.FontFamily))
            clone.FontFamily = style.FontFamily;
        if (style.FontSize != null)
            clone.FontSize = style.FontSize.Value;
        if (style.Bold != null)
            clone.Bold = style.Bold.Value;
        if (style.Italic != null)
            clone.Italic = style.Italic.Value;
        if (style.Underline != null)
            clone.Underline = style.Underline.Value;
        if (style.Margin != null)
            clone.Margin = style.Margin.Value;
        if (style.Padding != null)
            clone.Padding = style.Padding.Value;
        if (!string.IsNullOrEmpty(style.AlignItems))
            clone.AlignItems = style.AlignItems;
        if (!string.IsNullOrEmpty(style.JustifyContent))
            clone.JustifyContent = style.JustifyContent;
        if (!string.IsNullOrEmpty(style.ShadowColor))
            clone.ShadowColor = style.ShadowColor;
        if (style.ShadowDistance != null)
            clone.ShadowDistance = style.ShadowDistance.Value;
        return clone;
    }
}
