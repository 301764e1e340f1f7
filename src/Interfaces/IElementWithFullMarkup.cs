using System.Xml.Linq;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with design configuration of an included design
/// </summary>
public interface IElementWithFullMarkup
{
    /// <summary>
    /// Markup xml of an included design
    /// </summary>
    XElement Element { get; set; }
}
