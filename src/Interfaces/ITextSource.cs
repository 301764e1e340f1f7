using System.Xml.Linq;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface represents source for text
/// </summary>
public interface ITextSource
{
    /// <summary>
    /// Index of the text in its element
    /// </summary>
    int Index { get; }

    /// <summary>
    /// Xml of the text
    /// </summary>
    XElement Xml { get; }

    /// <summary>
    /// Cover color code
    /// </summary>
    string CoverColor { get; }
}
