using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have method for building a spread model from its xml
/// </summary>
public interface ISpreadParser
{
    /// <summary>
    /// This method creates the elements of a spread with the given element factory
    /// </summary>
    /// <param name="data">Xml of one spread</param>
    /// <param name="elementFactory">Factory of the product type</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task<SpreadElement> GetSpreadAsync(XElement data, IElementFactory elementFactory, CancellationToken token = default);
}
