/*
 * Turns spread children into typed elements, handling only background and image tags and returning
 * null for anything else. A background is centered and inset from the spread edges by the spread
 * margin on every side.
 */
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Interfaces;
using System;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Mivolin.ProductParsing.ElementFactories
{
    /// <summary>
    /// Represents a canvas element factories.
    /// </summary>
    public class CanvasElementFactory : IElementFactory
    {
        /// <summary>
        /// Reads the spread's size attributes and its margin value.
        /// </summary>
        private readonly IXmlParser xmlParser;

        /// <summary>
        /// Initializes a new instance of class <see cref="CanvasElementFactory"/>.
        /// </summary>
        /// <param name="xmlParser">The xml parser.</param>
        public CanvasElementFactory(IXmlParser xmlParser)
        {
            this.xmlParser = xmlParser;
        }

        /// <summary>
        /// Matches on the full element name, so a namespaced tag would not match any case.
        /// </summary>
        public BaseElement? CreateElement(XElement spread, XElement element, int index)
        {
            var type = element.Name.ToString();
            return type switch
            {
                "background" => CreateBackground(spread, element, index),
                "image" => new ImageElement(element),
                _ => null,
            };
        }

        private BackgroundElement CreateBackground(XElement spread, XElement element, int index)
        { 
            var dpi = 300;
            var size = spread.Element("size");
            var width = (int)Math.Round(xmlParser.GetDouble(size.Attribute("width")) * dpi);
            var height = (int)Math.Round(xmlParser.GetDouble(size.Attribute("height")) * dpi);
            // The margin is used unscaled while the size is multiplied by the dpi, so a width of
            // 10 and a margin of 150 give X 150 and Width 3000 - 300 = 2700.
            var offset = xmlParser.GetInteger(spread.Element("margin"));
            return new BackgroundElement(element)
            {
                Index = index,
                Alignment = Elements.Attributes.BackgroundAlignment.Center,
                Location =
                {
                    X = offset,
                    Y = offset,
                    Width = width - 2 * offset,
                    Height = height - 2 * offset,
                },
            };
        }
    }
}
