/*
 * Prepares the spread elements of a greeting card for layout, editing the caller's XML in place.
 * It first checks the version, which throws before any change is made. Each spread then gets its
 * position as an "index" attribute and a size element, which is the canvas plus a trim on each
 * side. Every location under a spread is moved by the trim times 300, truncated to an integer; for
 * example, a trimWidth of 0.125 gives 37.5, which becomes 37. The returned list holds the same
 * elements as the tree, not copies.
 */
using Mivolin.ProductParsing.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Mivolin.ProductParsing.CustomizationParsers
{
    public class GreetingCardCustomizationParser : IGreetingCardCustomizationParser
    {
        private readonly IGreetingCardVersionChecker versionChecker;
        private readonly IXmlParser xml;

        public GreetingCardCustomizationParser(IGreetingCardVersionChecker versionChecker, IXmlParser xml)
        {
            this.versionChecker = versionChecker;
            this.xml = xml;
        }

        public IList<XElement> GetXmlSpreadElements(XElement customizationData, double trimWidth, double trimHeight, double canvasWidth, double canvasHeight)
        {
            this.versionChecker.EnsureVersion(customizationData);
            var sizeElement = new XElement("size",
                new XAttribute("width", canvasWidth + 2 * trimWidth),
                new XAttribute("height", canvasHeight + 2 * trimHeight));

            var horizontalShift = (int)Math.Truncate(300 * trimWidth);
            var verticalShift = (int)Math.Truncate(300 * trimHeight);

            var surfaceElements = customizationData.XPathSelectElements("//spreads/spread").ToList();

            for (var surfaceIndex = 0; surfaceIndex < surfaceElements.Count; surfaceIndex++)
            {
                var spreadElement = surfaceElements[surfaceIndex];
                spreadElement.SetAttributeValue("index", surfaceIndex);
                // XContainer.Add clones content that already has a parent, so after the first
                // spread each one receives its own copy of the size element.
                spreadElement.Add(sizeElement);

                // Every location under the spread moves by the trim shift. Positions are read as
                // numbers, so a fractional left or top stays fractional.
                foreach (var locationElement in spreadElement.Descendants("location"))
                {
                    var left = xml.GetDouble(locationElement.Attribute("left")) + horizontalShift;
                    var top = xml.GetDouble(locationElement.Attribute("top")) + verticalShift;

                    locationElement.SetAttributeValue("left", left);
                    locationElement.SetAttributeValue("top", top);
                }
            }


            return surfaceElements;
        }
    }
}
