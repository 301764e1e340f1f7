/*
 * Turns only image elements of the wall decor and canvas print products into objects and gives
 * null for every other element name.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.ElementFactories;

public class WallDecorElementFactory : IElementFactory
{
	public BaseElement? CreateElement(XElement spread, XElement element, int index)
	{
		return element.Name.ToString() switch
		{
			"image" => new ImageElement(element),
			_ => null
		};
	}
}
