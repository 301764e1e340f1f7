using System.Collections.Generic;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface is a contract for wall decor customization data parser
/// </summary>
public interface IWallDecorCustomizationParser
{
    /// <summary>
    /// This method takes a data from customization.xml and parses it to model
    /// </summary>
    /// <param name="customizationData"></param>
    /// <returns></returns>
    IList<XElement> GetXmlSpreadElements(XElement customizationData);
}
