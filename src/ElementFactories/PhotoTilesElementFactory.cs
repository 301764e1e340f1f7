/*
 * Maps photo tile XML elements to objects, recognising only background and image and giving null
 * for any other name.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.ElementFactories;

public class PhotoTilesElementFactory : IElementFactory
{
	private readonly IXmlParser xmlParser;

	public PhotoTilesElementFactory(IXmlParser xmlParser)
	{
		this.xmlParser = xmlParser;
	}

	public BaseElement? CreateElement(XElement spread, XElement element, int index)
	{
		return element.Name.ToString() switch
		{
			"background" => CreateBackground(spread, element, index),
			"image" => new ImageElement(element),
			_ => null
		};
	}

	/// <summary>
	/// The background fills the spread from 0,0 with centre alignment. Its size is the size child
	/// multiplied by 300 and rounded, so 4 by 4 gives 1200 by 1200 pixels.
	/// </summary>
	private BackgroundElement CreateBackground(XElement spread, XElement element, int index)
	{
		//в печати точки разрешения считаются по 300 dpi
		const int dpi = 300;
		var spreadSizeElement = spread.Element("size");
		var width = (int)Math.Round(xmlParser.GetDouble(spreadSizeElement.Attribute("width")) * dpi);
		var height = (int)Math.Round(xmlParser.GetDouble(spreadSizeElement.Attribute("height")) * dpi);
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
