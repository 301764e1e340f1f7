using System.Xml.Linq;
using Mivolin.Domain.Enums;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have method for defining element factory
/// </summary>
public interface IElementFactoryBuilder
{
    /// <summary>
    /// This method defines element factory type By product type
    /// </summary>
    /// <param name="productType"></param>
    /// <returns></returns>
    IElementFactory CreateElementFactory(ProductType productType);
    
    /// <summary>
    /// This method defines element factory type By product type and xml data
    /// </summary>
    /// <param name="productType"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    [System.Obsolete("Use CreateElementFactory(ProductType productType)")]
    IElementFactory CreateElementFactory(ProductType productType, XElement data);
}
