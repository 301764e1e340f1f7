using System.Collections.Generic;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have methods for parsing xml to model for photobook products
/// </summary>
public interface IPhotoBookCustomizationParser
{
    /// <summary>
    /// This method parse xml piece of design data
    /// </summary>
    /// <param name="customizationData">Xml with design data</param>
    /// <param name="coverColor">Foil color</param>
    /// <param name="skipEndPages">Pages</param>
    /// <returns></returns>
    IList<XElement> GetXmlSpreadElements(XElement customizationData, string coverColor, bool skipEndPages);

    /// <summary>
    /// This method parse xml to get special paper kind
    /// </summary>
    /// <param name="customizationData"></param>
    /// <returns></returns>
    XElement GetXmlBookKindElement(XElement customizationData);
}
