/*
 * Settable text source that pairs an index and cover color with an XML node. Xml starts unset and
 * must be assigned before use, as CoverTitleElement does.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Helpers;

public class EphemeralTextSource : ITextSource
{
    public int Index { get; set; }
    public XElement Xml { get; set; } = null!;
    public string CoverColor { get; set; } = string.Empty;
}
