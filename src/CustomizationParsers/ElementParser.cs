/*
 * Copies values from customization XML onto element objects. There is one Set method per
 * capability interface, and each reads a fixed child element or attribute of the given XElement
 * and writes it onto the target. Typed reads go through the injected IXmlParser. Decimal color
 * numbers become "#rrggbb" strings in GetHtmlColor, image codes pass through CleanupICode, and
 * angles are folded into the range 0 to under 360 by SimplifyAngle. Most Set methods leave a
 * property untouched when its XML node is absent, so values already on the element survive.
 * SetPaddings, SetLogoType and the calendar methods write every field on each call.
 */
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Elements.Enums;
using Mivolin.ProductParsing.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.CustomizationParsers
{
    public class ElementParser : IElementParser
    {
        /// <summary>
        /// Typed reader shared by all methods; the parser's only state.
        /// </summary>
        private readonly IXmlParser xml;

        public ElementParser(IXmlParser xml)
        {
            this.xml = xml;
        }

        public void SetImageSource(XElement data, IElementWithImageSource element)
        {
            var source = data.Element("source");
            if (source != null)
            {
                var icode = xml.GetString(source.Attribute("id"));
                // The placeholder ids "emptySource" and "null" count as having no image, which
                // also selects the white fallback color below.
                if (icode == "emptySource" || icode == "null") icode = string.Empty;
                element.ImageSource.ICode = this.CleanupICode(icode);

                // An explicit non-empty child color wins. Otherwise an element with no image code
                // gets white "#ffffff" and one with an image code gets an empty color. Elements
                // that disallow a color source keep their color unchanged.
                if (element.AllowColorSource)
                {
                    var colorElement = source.Element("color");
                    if (colorElement != null && !string.IsNullOrEmpty(colorElement.Value))
                    {
                        element.ImageSource.Color = GetHtmlColor(colorElement.Value);
                    }
                    else
                    {
                        element.ImageSource.Color = string.IsNullOrEmpty(icode) ? "#ffffff" : string.Empty;
                    }
                }

                // Width and height are overwritten only by positive values, so a zero or negative
                // reading keeps the element's existing size.
                var width = xml.GetDouble(source.Attribute("width"));
                if (width > 0) element.ImageSource.Width = width;

                var height = xml.GetDouble(source.Attribute("height"));
                if (height > 0) element.ImageSource.Height = height;
            }

            var flipH = data.Element("flipHorizontal");
            // Only the exact lowercase text "true" sets a flip; "True" or any other text sets
            // false. A missing node leaves the flag as it was.
            if (flipH != null) element.FlipHorizontal = flipH.Value == "true";

            var flipV = data.Element("flipVertical");
            if (flipV != null) element.FlipVertical = flipV.Value == "true";
        }

        public void SetDieCutImage(XElement data, IDieCutElement element)
        {
            var dieCut = data.Element("dieCut");
            if (dieCut != null) element.DieCut = dieCut.Value == "true";
        }

        public void SetUpscaleImage(XElement data, IUpscaleElement element)
        {
            var upscale = data.Element("upscale");
            if (upscale != null) element.Upscale = upscale.Value == "true";
        }

        public void SetLocation(XElement data, IElementWithLocation element)
        {
            var location = data.Element("location");
            if (location != null)
            {
                // Once the location node exists, all five values are written, even if some
                // attributes are missing.
                element.Location.X = xml.GetDouble(location.Attribute("left"));
                element.Location.Y = xml.GetDouble(location.Attribute("top"));
                element.Location.Width = xml.GetDouble(location.Attribute("width"));
                element.Location.Height = xml.GetDouble(location.Attribute("height"));
                element.Location.Angle = SimplifyAngle(xml.GetDouble(location.Attribute("angle")));
            }
        }

        /// <summary>
        /// Adds full turns until the angle is non-negative, then takes the remainder: -30 becomes
        /// 330, 450 becomes 90, and -720 becomes 0.
        /// </summary>
        public double SimplifyAngle(double angle)
        {
            while (angle < 0) angle += 360;
            return angle % 360;
        }

        public void SetImageSourceLocation(XElement data, IElementWithImageSourceLocation element)
        {
            var cropInfo = data.Element("cropInfo");
            if (cropInfo != null)
            {
                element.ImageSourceLocation.X = xml.GetDouble(cropInfo.Attribute("left"));
                element.ImageSourceLocation.Y = xml.GetDouble(cropInfo.Attribute("top"));
                element.ImageSourceLocation.Width = xml.GetDouble(cropInfo.Attribute("width"));
                element.ImageSourceLocation.Height = xml.GetDouble(cropInfo.Attribute("height"));
            }

            var innerRotate = data.Element("innerRotate");
            if (innerRotate != null)
            {
                // The inner rotation comes from the element's text rather than an attribute, and
                // is normalized like the outer angle.
                element.ImageSourceLocation.Angle = SimplifyAngle(xml.GetDouble(innerRotate));
            }
        }

        public void SetMask(XElement data, IElementWithMask element)
        {
            var mask = data.Element("mask");
            if (mask != null)
            {
                element.Mask.ICode = this.CleanupICode(xml.GetString(mask.Attribute("id")));
            }
        }

        public void SetOverlay(XElement data, IElementWithOverlay element)
        {
            var overlay = data.Element("overlay");
            if (overlay != null)
            {
                element.Overlay.ICode = this.CleanupICode(xml.GetString(overlay.Attribute("id")));
            }

            // SetFrame reads this same node, so an element with both an overlay and a frame gets
            // the same fill color on each.
            var decorationColorFill = data.Element("decorationColorFill");
            if (decorationColorFill != null)
            {
                element.Overlay.ColorFill = GetHtmlColor(decorationColorFill.Value);
            }
        }

        public void SetFrame(XElement data, IElementWithFrame element)
        {
            var frame = data.Element("frame");
            if (frame != null)
            {
                element.Frame.ICode = this.CleanupICode(xml.GetString(frame.Attribute("id")));
            }

            var decorationColorFill = data.Element("decorationColorFill");
            if (decorationColorFill != null)
            {
                element.Frame.ColorFill = GetHtmlColor(decorationColorFill.Value);
            }
        }

        public void SetBorder(XElement data, IElementWithBorder element)
        {
            var border = data.Element("border");
            if (border != null)
            {
                element.Border.Show = xml.GetBool(border.Attribute("show"));
                element.Border.Inner = xml.GetBool(border.Attribute("inner"));
                element.Border.Width = xml.GetInteger(border.Attribute("width"));
                // The color attribute is a decimal number converted by GetHtmlColor; text that is
                // not an integer leaves an empty color.
                element.Border.Color = this.GetHtmlColor(xml.GetString(border.Attribute("color")));
            }
        }

        public void SetShadow(XElement data, IElementWithShadow element)
        {
            var shadow = data.Element("shadow");
            if (shadow != null)
            {
                element.Shadow.Show = xml.GetBool(shadow.Attribute("show"));
                element.Shadow.Color = this.GetHtmlColor(xml.GetString(shadow.Attribute("color")));
                // Distance is scaled by 100 and rounded to an integer with the default
                // round-half-to-even rule: 0.25 gives 25, and 0.125 gives 12.5, which rounds to
                // 12.
                element.Shadow.Distance = (int)Math.Round(100 * xml.GetDouble(shadow.Attribute("distance")));
            }
        }

        public void SetPaddings(XElement data, IElementWithPaddings element)
        {
            // There is no presence check here, so every call overwrites all four paddings with
            // whatever the reader returns for missing elements.
            element.Paddings.PaddingLeft = xml.GetDouble(data.Element("paddingLeft"));
            element.Paddings.PaddingTop = xml.GetDouble(data.Element("paddingTop"));
            element.Paddings.PaddingRight = xml.GetDouble(data.Element("paddingRight"));
            element.Paddings.PaddingBottom = xml.GetDouble(data.Element("paddingBottom"));
        }

        public void SetImageSourcePaddings(XElement data, IElementWithImageSourcePaddings element)
        {
            var source = data.Element("source");
            if (source != null)
            {
                // The margin children of the source node fill the image-source padding properties.
                element.ImageSourcePaddings.PaddingLeft = xml.GetDouble(source.Element("marginLeft"));
                element.ImageSourcePaddings.PaddingTop = xml.GetDouble(source.Element("marginTop"));
                element.ImageSourcePaddings.PaddingRight = xml.GetDouble(source.Element("marginRight"));
                element.ImageSourcePaddings.PaddingBottom = xml.GetDouble(source.Element("marginBottom"));
            }
        }

        public void SetBackgroundColor(XElement data, IElementWithBackgroundColor element)
        {
            var color = data.Element("backColor");
            if (color != null)
            {
                element.BackgroundColor = GetHtmlColor(color.Value);
            }
        }

        public void SetForegroundColor(XElement data, IElementWithForegroundColor element)
        {
            var color = data.Element("frontColor");
            if (color != null)
            {
                element.ForegroundColor = GetHtmlColor(color.Value);
            }
        }

        public void SetXml(XElement data, IElementWithFullMarkup element)
        {
            // Stores a reference to the same XElement, so later edits to that tree are visible
            // through the element.
            element.Element = data;
        }

        public void SetColorFill(XElement data, IElementWithColorFill element)
        {
            var color = data.Element("transformColor");
            if (color != null)
            {
                element.ColorFill = GetHtmlColor(color.Value);
            }
        }

        public void SetCoverColor(XElement data, IElementWithCoverColor element)
        {
            var color = data.Element("coverColor");
            if (color != null)
            {
                // Kept as raw text, not converted by GetHtmlColor like the other colors.
                element.CoverColor = color.Value;
            }
        }

        /// <summary>
        /// Decodes only when a '%' is present, so "a%20b" becomes "a b", while "a+b" without '%'
        /// stays as is; when decoding does happen, '+' also turns into a space.
        /// </summary>
        public string CleanupICode(string str)
        {
            if (!str.Contains('%')) return str;
            return HttpUtility.UrlDecode(str);
        }

        /// <summary>
        /// Parses a decimal integer and keeps its low 24 bits: "16711680" gives "#ff0000" and "-1"
        /// gives "#ffffff". Non-integer text, such as "#ff0000", returns an empty string.
        /// </summary>
        public string GetHtmlColor(string value)
        {
            if (int.TryParse(value, out var intColor))
            {
                return "#" + (intColor & 0xffffff).ToString("x6");
            }

            return string.Empty;
        }

        public void SetMetalInsetImage(XElement data, IMetalInsetElement element)
        {
            var metalInset = data.Element("metalInset");
            if (metalInset != null) element.MetalInset = metalInset.Value == "true";
        }

        public void SetImageColorFilter(XElement data, IElementWithColorFilter element)
        {
            var filter = data.Element("filter");
            // Enum.Parse matches names case-sensitively, also accepts numeric text, and throws
            // ArgumentException for any other value.
            if (filter != null) element.Filter = Enum.Parse<ImageColorFilter>(filter.Value);
        }

        public void SetLogoType(XElement data, ILogoElement element)
        {
            // The logo counts as custom if type is "custom" or custom is "true", both compared
            // case-insensitively.
            element.CustomLogo = string.Equals(xml.GetString(data.Attribute("type")), "custom", StringComparison.OrdinalIgnoreCase)
                              || string.Equals(xml.GetString(data.Attribute("custom")), "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Nullable properties stay null when their attribute is absent, so "not set" can be told
        /// apart from false or zero. String properties are always assigned from the reader.
        /// </summary>
        public void SetCalendarDayStyle(XElement data, CalendarDayStyle element)
        {
            element.Date = xml.GetInteger(data.Attribute("date"));

            element.Background = xml.GetString(data.Attribute("background"));
            element.Foreground = xml.GetString(data.Attribute("foreground"));
            element.FontFamily = xml.GetString(data.Attribute("fontFamily"));
            element.FontSize = data.Attribute("fontSize") != null ? xml.GetInteger(data.Attribute("fontSize")) : null;
            element.Bold = data.Attribute("bold") != null ? xml.GetBool(data.Attribute("bold")) : null;
            element.Italic = data.Attribute("italic") != null ? xml.GetBool(data.Attribute("italic")) : null;
            element.Underline = data.Attribute("underline") != null ? xml.GetBool(data.Attribute("underline")) : null;
            element.Margin = data.Attribute("margin") != null ? new Thickness(data.Attribute("margin")!.Value) : null;
            element.Padding = data.Attribute("padding") != null ? new Thickness(data.Attribute("padding")!.Value) : null;
            element.AlignItems = xml.GetString(data.Attribute("alignItems"));
            element.JustifyContent = xml.GetString(data.Attribute("justifyContent"));
            element.Visible = data.Attribute("visible") != null ? xml.GetBool(data.Attribute("visible")) : null;
            // Opacity is scaled by 100 and rounded: "0.5" gives 50.
            element.Opacity = data.Attribute("opacity") != null ? (int)Math.Round(100 * xml.GetDouble(data.Attribute("opacity"))) : null;
            element.ShadowDistance = data.Attribute("shadowDistance") != null ? xml.GetDouble(data.Attribute("shadowDistance")) : null;
            element.ShadowColor = xml.GetString(data.Attribute("shadowColor"));
        }

        public void SetCalendarEvent(XElement data, CalendarEvent element)
        {
            // Event fields are read from child elements, not attributes.
            element.Day = xml.GetInteger(data.Element("day"));
            element.Order = xml.GetInteger(data.Element("order"));
            element.Value = xml.GetString(data.Element("value"));
        }

        public void SetCalendarMonth(XElement data, Elements.CalendarElement element)
        {
            var usEnCulture = CultureInfo.GetCultureInfo("en-US");
            // The culture is fixed to en-US so the date order is the same on any server. Text that
            // cannot be parsed throws FormatException.
            element.Month = DateOnly.Parse(xml.GetString(data.Attribute("date")), usEnCulture);
        }

        public void SetCalendarFirstDayOfWeek(XElement data, Elements.CalendarElement element)
        {
            element.FirstDayOfWeek = xml.GetInteger(data.Attribute("startDay"));
        }

        public void SetCalendarSettings(XElement data, CalendarSettingItem element)
        {
            // Matching is exact and case-sensitive; any unlisted or missing type falls back to
            // General.
            element.Type = xml.GetString(data.Attribute("type")) switch
            {
                "month-container" => CalendarSettingType.MonthContainer,
                "month" => CalendarSettingType.Month,
                "week-container" => CalendarSettingType.WeekContainer,
                "week" => CalendarSettingType.Week,
                "days-container" => CalendarSettingType.DaysContainer,
                "days" => CalendarSettingType.Days,
                "events-date" => CalendarSettingType.EventsDate,
                "events-title" => CalendarSettingType.EventsTitle,
                _ => CalendarSettingType.General
            };

            // Any section other than "bottom" or "none", including a missing one, becomes Default.
            element.Section = xml.GetString(data.Attribute("section")) switch
            {
                "bottom" => CalendarSectionPosition.Bottom,
                "none" => CalendarSectionPosition.None,
                _ => CalendarSectionPosition.Default
            };

            element.Background = xml.GetString(data.Attribute("background"));
            element.Foreground = xml.GetString(data.Attribute("foreground"));
            element.FontFamily = xml.GetString(data.Attribute("fontFamily"));
            // Unlike the day style, these fields are not nullable and are written on every call.
            element.FontSize = xml.GetInteger(data.Attribute("fontSize"));
            element.Bold = xml.GetBool(data.Attribute("bold"));
            element.Italic = xml.GetBool(data.Attribute("italic"));
            element.Underline = xml.GetBool(data.Attribute("underline"));
            element.Margin = new Thickness(data.Attribute("margin")?.Value);
            element.Padding = new Thickness(data.Attribute("padding")?.Value);
            element.Height = xml.GetInteger(data.Attribute("height"));
            element.AlignItems = xml.GetString(data.Attribute("alignItems"));
            element.JustifyContent = xml.GetString(data.Attribute("justifyContent"));
            element.ShadowDistance = xml.GetDouble(data.Attribute("shadowDistance"));
            element.ShadowColor = xml.GetString(data.Attribute("shadowColor"));
            element.BorderWidth = new Thickness(xml.GetString(data.Attribute("borderWidth")));
            element.BorderColor = xml.GetString(data.Attribute("borderColor"));

            // Collects the text of every "s" element at any depth, in document order, as a
            // read-only list.
            element.Values = data.Descendants("s").Select(t => t.Value).ToList().AsReadOnly();
        }
    }
}
