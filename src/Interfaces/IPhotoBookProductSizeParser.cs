using System.Xml.Linq;
using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have method for parsing xml to model for photobook products
/// </summary>
public interface IPhotoBookProductSizeParser
{
    /// <summary>
    /// Pase xml to model for photobook products
    /// </summary>
    /// <param name="spread"></param>
    /// <returns></returns>
    SpreadSizeInfo GetSpreadSizeInfo(XElement spread);
}
