using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.CustomizationParsers;

/// <summary>
/// This class takes xml pieces and it's factory. Then it create collection of various elements with spread factory
/// </summary>
public class SpreadParser : ISpreadParser
{
    private readonly IBuildElementVisitor buildElementVisitor;

    /// <summary>
    /// Constructor takes build elements visitor
    /// </summary>
    /// <param name="buildElementVisitor"></param>
    public SpreadParser(IBuildElementVisitor buildElementVisitor)
    {
        this.buildElementVisitor = buildElementVisitor;
    }

    /// <summary>
    /// Main class method. It creates spread from xml piece
    /// </summary>
    /// <param name="data"></param>
    /// <param name="elementFactory"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async Task<SpreadElement> GetSpreadAsync(XElement data, IElementFactory elementFactory,
        CancellationToken token = default)
    {
        // Each element gets a running index that only increases for elements the factory actually
        // created, so skipped or null elements leave no gaps.
        var result = new List<BaseElement>();

        var elements = data.Element("elements");
        if (elements is not null)
        {
            var elementIndex = 0;

            foreach (var element in elements.Elements())
            {
                // Both spellings of the attribute mark an element to leave out.
                if (element.Attribute("deprecated") is not null
                    || element.Attribute("depricated") is not null)
                {
                    continue;
                }

                var baseElement = elementFactory.CreateElement(data, element, elementIndex);
                if (baseElement is not null)
                {
                    baseElement.Index = elementIndex++;
                    await baseElement.VisitAsync(this.buildElementVisitor, token);
                    result.Add(baseElement);
                }
            }
        }

        var frostedSpread = data.Attribute("frostedSpread")?.Value;
        // The reorder needs a frostedSpread mark, at least two backgrounds and more than two
        // elements in total.
        if (!string.IsNullOrEmpty(frostedSpread) &&
            result.OfType<BackgroundElement>().Count() > 1 &&
            result.Count > 2)
        {
            // "0" picks the first background; any other value picks the second.
            var backgroundIndex = string.Equals(frostedSpread, "0")
                ? 0
                : 1;

            var background = result.OfType<BackgroundElement>().ElementAtOrDefault(backgroundIndex);
            if (background != null)
            {
                // Moving the chosen background to the end makes it the last element in the list.
                result.Remove(background);
                result.Add(background);
            }
        }

        return new SpreadElement
        {
            Elements = result.AsReadOnly()
        };
    }
}
