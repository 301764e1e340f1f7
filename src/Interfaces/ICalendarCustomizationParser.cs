using System.Collections.Generic;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have method for parsing xml to model for calendar products
/// </summary>
public interface ICalendarCustomizationParser
{
    /// <summary>
    /// This method parse xml piece of design data
    /// </summary>
    /// <param name="customizationData">Xml with design data</param>
    /// <param name="calendarType">Calendar type.</param>
    /// <returns></returns>
    IList<XElement> GetXmlSpreadElements(XElement customizationData, int calendarType);
}
