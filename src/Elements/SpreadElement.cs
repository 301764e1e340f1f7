/*
 * Holds a spread's parsed elements, empty unless set at initialization.
 */
using System.Collections.Generic;

namespace Mivolin.ProductParsing.Elements
{
    public sealed class SpreadElement
    {
        public IReadOnlyList<BaseElement> Elements { get; init; } = new BaseElement[] { };
    }
}
