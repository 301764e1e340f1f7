using System.Collections.Generic;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have methods for parsing xml to model for collage products
/// </summary>
public interface ICollageCustomizationParser
{
    /// <summary>
    /// This method parse xml piece of design data to get material id
    /// </summary>
    /// <param name="customizationData">Xml with design data</param>
    /// <returns></returns>
    int GetMaterialType(XElement customizationData);
    /// <summary>
    /// This method parse xml piece of design data to get wrapping id
    /// </summary>
    /// <param name="customizationData">Xml with design data</param>
    /// <returns></returns>
    int? GetWrappingType(XElement customizationData);

    /// <summary>
    /// This method parse xml piece of design data
    /// </summary>
    /// <param name="customizationData">Xml with design data</param>
    /// <returns></returns>
    IList<XElement> GetXmlSpreadElements(XElement customizationData);
}
