/*
 * Base for all parsed elements: it keeps the source XML node for visitors to read and carries
 * index, printability and opacity, which defaults to 100.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Elements;
public abstract class BaseElement
{
    public int Index { get; set; }
    public int Opacity { get; set; } = 100;
    public bool Unprintable { get; set; }
    internal XElement Data { get; }
    protected BaseElement(XElement data)
    {
        Data = data;
    }
    public abstract Task VisitAsync(IVisitor visitor, CancellationToken token);
}
