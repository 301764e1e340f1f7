/*
 * Maps greeting card XML element names to element objects. Only background, image, textFlow and
 * sticker are recognised; any other name gives null.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.ElementFactories;

public class GreetingCardElementFactory : IElementFactory
{
	private readonly IXmlParser xmlParser;

	public GreetingCardElementFactory(IXmlParser xmlParser)
	{
		this.xmlParser = xmlParser;
	}

	public BaseElement? CreateElement(XElement spread, XElement element, int index)
	{
		return element.Name.ToString() switch
		{
			"background" => CreateBackground(spread, element, index),
			"image" => new ImageElement(element),
			"textFlow" => new TextElement(element),
			"sticker" => new StickerElement(element),
			_ => null
		};
	}

	/// <summary>
	/// The background covers the whole spread from 0,0 with centre alignment. Its size is the
	/// spread's size child multiplied by 300 and rounded, so a spread 5 by 7 becomes 1500 by 2100
	/// pixels.
	/// </summary>
	private BackgroundElement CreateBackground(XElement spread, XElement element, int index)
	{
		var spreadSizeElement = spread.Element("size");
		var spreadSizeWidth = xmlParser.GetDouble(spreadSizeElement.Attribute("width"));
		var spreadSizeHeight = xmlParser.GetDouble(spreadSizeElement.Attribute("height"));

		//в печати точки разрешения считаются по 300 dpi
		const int dpi = 300;
		var width = (int)Math.Round(spreadSizeWidth * dpi);
		var height = (int)Math.Round(spreadSizeHeight * dpi);
		return new BackgroundElement(element)
		{
			Index = index,
			Alignment = BackgroundAlignment.Center,
			Location =
			{
				X = 0,
				Y = 0,
				Width = width,
				Height = height
			},
		};
	}
}
