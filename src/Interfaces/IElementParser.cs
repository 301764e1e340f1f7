using System.Xml.Linq;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have methods for parsing xml pieces to model interfaces
/// </summary>
public interface IElementParser
{
    /// <summary>
    /// Sets image source information on given item
    /// </summary>
    /// <param name="data">Xml of target image</param>
    /// <param name="element">Image element to set information on</param>
    void SetImageSource(XElement data, IElementWithImageSource element);
    /// <summary>
    /// Set Image Source Location to element
    /// </summary>
    /// <param name="data"></param>
    /// <param name="element"></param>
    void SetImageSourceLocation(XElement data, IElementWithImageSourceLocation element);
    /// <summary>
    /// Sets element location information on given element
    /// </summary>
    /// <param name="data">xml with element's location info</param>
    /// <param name="element">Element to set information on</param>
    void SetLocation(XElement data, IElementWithLocation element);
    /// <summary>
    /// Sets mask on an element
    /// </summary>
    /// <param name="data">xml with mask info</param>
    /// <param name="element">target element</param>
    void SetMask(XElement data, IElementWithMask element);
    /// <summary>
    /// Sets overlay on element
    /// </summary>
    /// <param name="data">xml with overlays info</param>
    /// <param name="element">target element</param>
    void SetOverlay(XElement data, IElementWithOverlay element);
    /// <summary>
    /// Sets frame on an element
    /// </summary>
    /// <param name="data">xml with frame info</param>
    /// <param name="element">target element</param>
    void SetFrame(XElement data, IElementWithFrame element);
    /// <summary>
    /// Sets border on an element
    /// </summary>
    /// <param name="data">xml with border info</param>
    /// <param name="element">target element</param>
    void SetBorder(XElement data, IElementWithBorder element);
    /// <summary>
    /// Sets shadow on an element
    /// </summary>
    /// <param name="data">xml with shadow info</param>
    /// <param name="element">target element</param>
    void SetShadow(XElement data, IElementWithShadow element);
    /// <summary>
    /// Sets Paddings on an element
    /// </summary>
    /// <param name="data">xml with Paddings info</param>
    /// <param name="element">target element</param>
    void SetPaddings(XElement data, IElementWithPaddings element);
    /// <summary>
    /// Sets Background Color on an element
    /// </summary>
    /// <param name="data">xml with color info</param>
    /// <param name="element">target element</param>
    void SetBackgroundColor(XElement data, IElementWithBackgroundColor element);
    /// <summary>
    /// Sets Foreground Color on an element
    /// </summary>
    /// <param name="data">xml with color info</param>
    /// <param name="element">target element</param>
    void SetForegroundColor(XElement data, IElementWithForegroundColor element);
    /// <summary>
    /// Sets Die Cut Image on an element
    /// </summary>
    /// <param name="data">xml with image info</param>
    /// <param name="element">target element</param>
    void SetDieCutImage(XElement data, IDieCutElement element);
    /// <summary>
    /// Sets Upscale Image on an element
    /// </summary>
    /// <param name="data">xml with image info</param>
    /// <param name="element">target element</param>
    void SetUpscaleImage(XElement data, IUpscaleElement element);
    /// <summary>
    /// Sets Metal Inset Image on an element
    /// </summary>
    /// <param name="data">xml with image info</param>
    /// <param name="element">target element</param>
    void SetMetalInsetImage(XElement data, IMetalInsetElement element);
    /// <summary>
    /// Sets Image Source Paddings information on given element
    /// </summary>
    /// <param name="data">xml with element's image source Paddings info</param>
    /// <param name="element">Element to set information on</param>
    void SetImageSourcePaddings(XElement data, IElementWithImageSourcePaddings element);
    /// <summary>
    /// Sets Xml tag from design internal element
    /// </summary>
    /// <param name="data">xml</param>
    /// <param name="element">target element</param>
    void SetXml(XElement data, IElementWithFullMarkup element);
    /// <summary>
    /// Sets xml data from coverfill element
    /// </summary>
    /// <param name="data">xml</param>
    /// <param name="element">target element</param>
    void SetColorFill(XElement data, IElementWithColorFill element);
    /// <summary>
    /// Sets Cover Color to an element
    /// </summary>
    /// <param name="data">xml info</param>
    /// <param name="element">target element</param>
    /// <exception cref="System.IO.InvalidDataException"></exception>
    void SetCoverColor(XElement data, IElementWithCoverColor element);
    /// <summary>
    /// Sets Logo Type to an element
    /// </summary>
    /// <param name="data">xml with info</param>
    /// <param name="element">target element</param>
    /// <exception cref="System.ArgumentNullException"></exception>
    void SetLogoType(XElement data, ILogoElement element);
    /// <summary>
    /// Sets Image Color Filter Type to an element
    /// </summary>
    /// <param name="data">xml with info</param>
    /// <param name="element">target element</param>
    void SetImageColorFilter(XElement data, IElementWithColorFilter element);
    /// <summary>
    /// Sets Calendar Day Style to an element
    /// </summary>
    /// <param name="data">Calendar xml</param>
    /// <param name="element">Calendar element with day style</param>
    void SetCalendarDayStyle(XElement data, CalendarDayStyle element);

    /// <summary>
    /// Sets Calendar Event to an element
    /// </summary>
    /// <param name="data">Calendar xml</param>
    /// <param name="element">Calendar event style</param>
    void SetCalendarEvent(XElement data, CalendarEvent element);
    /// <summary>
    /// Sets Calendar Month to an element
    /// </summary>
    /// <param name="data">Calendar xml</param>
    /// <param name="element">Calendar element</param>
    void SetCalendarMonth(XElement data, CalendarElement element);
    /// <summary>
    /// Sets Calendar First Day of the week to an element
    /// </summary>
    /// <param name="data">Calendar xml</param>
    /// <param name="element">Calendar element</param>
    void SetCalendarFirstDayOfWeek(XElement data, CalendarElement element);
    /// <summary>
    /// Sets Calendar Settings to an element
    /// </summary>
    /// <param name="data">Calendar xml</param>
    /// <param name="element">Calendar Settings Item</param>
    void SetCalendarSettings(XElement data, CalendarSettingItem element);
}
