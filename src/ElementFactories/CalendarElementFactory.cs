/*
 * Turns each child XML element of a calendar spread into a typed element by its tag name,
 * returning null for tags it does not know. Backgrounds are the only case that reads the spread
 * itself. The spread's size element gives the full width and height, and the number of background
 * elements in the spread decides whether this background fills the whole area or half of it.
 */
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Interfaces;
using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Mivolin.ProductParsing.ElementFactories
{
    /// <summary>
    /// Represents a calendar element factories.
    /// </summary>
    public class CalendarElementFactory : IElementFactory
    {
        /// <summary>
        /// Reads the numeric width and height attributes of the spread's size element.
        /// </summary>
        private readonly IXmlParser xmlParser;

        /// <summary>
        /// Initializes a new instance of class <see cref="CalendarElementFactory"/>.
        /// </summary>
        /// <param name="xmlParser">The xml parser.</param>
        public CalendarElementFactory(IXmlParser xmlParser)
        {
            this.xmlParser = xmlParser;
        }

        public BaseElement? CreateElement(XElement spread, XElement element, int index)
        {
            var type = element.Name.ToString();
            return type switch
            {
                "background" => CreateBackground(spread, element, index),
                "image" => new ImageElement(element),
                "textFlow" => new TextElement(element),
                "sticker" => new StickerElement(element),
                "calendar" => new CalendarElement(element),
                _ => null,
            };
        }

        private BackgroundElement CreateBackground(XElement spread, XElement element, int index)
        {
            var size = spread.Element("size");
            // Sizes are multiplied by 300 and rounded, so a width of 8.5 becomes 2550.
            var width = (int)Math.Round(xmlParser.GetDouble(size.Attribute("width")) * 300);
            var height = (int)Math.Round(xmlParser.GetDouble(size.Attribute("height")) * 300);
            var background = new BackgroundElement(element)
            {
                Index = index
            };
            // Counts the backgrounds of this spread only.
            if (spread.XPathSelectElements("elements/background").Count() > 1)
            {
                // Only index 0 keeps Y at zero; every other index starts at half the height.
                if (index == 0)
                {
                    background.Alignment = Elements.Attributes.BackgroundAlignment.Bottom;
                    background.Location.Width = width;
                    // Halving after rounding keeps the fraction, so a height of 2551 gives 1275.5.
                    background.Location.Height = height / 2d;
                }
                else
                {
                    background.Alignment = Elements.Attributes.BackgroundAlignment.Top;
                    background.Location.Width = width;
                    background.Location.Height = height / 2d;
                    background.Location.Y = background.Location.Height;
                }
            }
            else
            {
                // A lone background takes the full rounded size at the origin.
                background.Alignment = Elements.Attributes.BackgroundAlignment.Center;
                background.Location.Width = width;
                background.Location.Height = height;
            }
            return background;
        }
    }
}
