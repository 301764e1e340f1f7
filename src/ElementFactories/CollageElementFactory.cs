/*
 * Maps collage XML element names to element objects and sizes backgrounds to cover the whole
 * spread in print pixels.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.ElementFactories;

public class CollageElementFactory : IElementFactory
{
	private readonly IXmlParser xmlParser;

	public CollageElementFactory(IXmlParser xmlParser)
	{
		this.xmlParser = xmlParser;
	}

	/// <summary>
	/// The switch compares the element's full name, namespace included. Names not listed give null,
	/// so the caller must expect a null result for elements it should skip.
	/// </summary>
	public BaseElement? CreateElement(XElement spread, XElement element, int index)
	{
		return element.Name.ToString() switch
		{
			"background" => CreateBackground(spread, element, index),
			"image" or "photoBackground" => new ImageElement(element),
			"title" => new CoverTitleElement(element),
			"text" => new CoverTextElement(element),
			"textFlow" => new TextElement(element),
			"sticker" => new StickerElement(element),
			"usticker" => new UStickerElement(element),
			"qrcode" => new QrCodeElement(element),
			"textBubble" => new TextBubbleElement(element),
			"logo" => new LogoElement(element),
			_ => null
		};
	}

	/// <summary>
	/// The spread must already carry the size child added by CollageCustomizationParser. Without
	/// it, the Attribute call fails on null.
	/// </summary>
	private BackgroundElement CreateBackground(XElement spread, XElement element, int index)
	{
		var spreadSizeElement = spread.Element("size");
		var spreadSizeWidth = xmlParser.GetDouble(spreadSizeElement.Attribute("width"));
		var spreadSizeHeight = xmlParser.GetDouble(spreadSizeElement.Attribute("height"));

		//в печати точки разрешения считаются по 300 dpi
		const int dpi = 300;
		// The width and height are multiplied by 300 and rounded. For example, 8 × 300 gives 2400
		// pixels and 10.5 × 300 gives 3150; the background sits at 0,0.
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
