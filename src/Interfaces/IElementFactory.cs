using System.Xml.Linq;
using Mivolin.ProductParsing.Elements;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have method for creating basic elements
/// </summary>
public interface IElementFactory
{
    /// <summary>
    /// This method creates elements with given element factory and index
    /// </summary>
    /// <param name="spread"></param>
    /// <param name="element"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    BaseElement CreateElement(XElement spread, XElement element, int index);
}
