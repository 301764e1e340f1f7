using System.Collections.Generic;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have method for parsing xml to model for greeting card products
/// </summary>
public interface IGreetingCardCustomizationParser
{
    /// <summary>
    /// This method parse xml piece of design data
    /// </summary>
    /// <param name="customizationData">Xml with design data</param>
    /// <param name="trimWidth">The product width</param>
    /// <param name="trimHeight">The product height</param>
    /// <param name="canvasWidth">The width of the canvas that contains placeholders</param>
    /// <param name="canvasHeight">The height of the canvas that contains placeholders</param>
    /// <returns></returns>
    IList<XElement> GetXmlSpreadElements(XElement customizationData, double trimWidth, double trimHeight, double canvasWidth, double canvasHeight);
}
