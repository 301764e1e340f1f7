/*
 * Throws InvalidOperationException unless the "ver" attribute parses as a Version of at least
 * 2.0.0.
 */
using Mivolin.ProductParsing.Interfaces;
using System;
using System.Xml.Linq;

namespace Mivolin.ProductParsing.CustomizationParsers
{
    public class GreetingCardVersionChecker : IGreetingCardVersionChecker
    {
        public void EnsureVersion(XElement customizationData)
        {
            if (!Version.TryParse(customizationData.Attribute("ver")?.Value, out var version) || version < new Version(2, 0, 0))
                throw new InvalidOperationException("Invalid customization version");
        }
    }
}
