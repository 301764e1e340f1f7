using System.Xml.Linq;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have methods for reading simple values from xml nodes
/// </summary>
public interface IXmlParser
{
    /// <summary>
    /// Reads the attribute value as a string
    /// </summary>
    /// <param name="attribute">Xml attribute, may be missing</param>
    /// <returns></returns>
    string GetString(XAttribute attribute);

    /// <summary>
    /// Reads the element value as a string
    /// </summary>
    /// <param name="element">Xml element, may be missing</param>
    /// <returns></returns>
    string GetString(XElement element);

    /// <summary>
    /// Reads the attribute value as a number
    /// </summary>
    /// <param name="attribute">Xml attribute, may be missing</param>
    /// <returns></returns>
    double GetDouble(XAttribute attribute);

    /// <summary>
    /// Reads the element value as a number
    /// </summary>
    /// <param name="element">Xml element, may be missing</param>
    /// <returns></returns>
    double GetDouble(XElement element);

    /// <summary>
    /// Reads the attribute value as a flag
    /// </summary>
    /// <param name="attribute">Xml attribute, may be missing</param>
    /// <returns></returns>
    bool GetBool(XAttribute attribute);

    /// <summary>
    /// Reads the element value as a flag
    /// </summary>
    /// <param name="element">Xml element, may be missing</param>
    /// <returns></returns>
    bool GetBool(XElement element);

    /// <summary>
    /// Reads the attribute value as an integer
    /// </summary>
    /// <param name="attribute">Xml attribute, may be missing</param>
    /// <returns></returns>
    int GetInteger(XAttribute attribute);

    /// <summary>
    /// Reads the element value as an integer
    /// </summary>
    /// <param name="element">Xml element, may be missing</param>
    /// <returns></returns>
    int GetInteger(XElement element);
}
