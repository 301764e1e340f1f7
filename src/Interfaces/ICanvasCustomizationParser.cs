using System.Collections.Generic;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have method for parsing xml to model for canvas products
/// </summary>
public interface ICanvasCustomizationParser
{
    /// <summary>
    /// This method parse xml piece of design data
    /// </summary>
    /// <param name="customizationData">Xml with design data</param>
    /// <returns></returns>
    IList<XElement> GetXmlSpreadElements(XElement customizationData);
}
