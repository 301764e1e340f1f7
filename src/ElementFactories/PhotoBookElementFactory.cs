/*
 * Maps photo book XML element names to element objects. Backgrounds are placed on the left or
 * right page, using page and spread sizes from the spread's sizeInfo node parsed by the injected
 * size parser.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.ElementFactories;

public class PhotoBookElementFactory : IElementFactory
{
	private readonly IPhotoBookProductSizeParser productSizeParser;

	public PhotoBookElementFactory(IPhotoBookProductSizeParser productSizeParser)
	{
		this.productSizeParser = productSizeParser;
	}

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
	/// Index 0 is the left page, and any other index is treated as the right page. For example, a
	/// left page 8 wide, a spread 16.5 by 11 gives 2400, 4950 and 3300 pixels, so background 0
	/// spans X 0 with width 2400 and background 1 starts at X 2400 with width 4950 - 2400 = 2550.
	/// </summary>
	private BackgroundElement CreateBackground(XElement spread, XElement element, int index)
	{
		var spreadSizeInfoElement = spread.Element("sizeInfo");
		var spreadSizeInfo = productSizeParser.GetSpreadSizeInfo(spreadSizeInfoElement);

		/*при печати точки разрешения считаются из 300 dpi*/
		const int dpi = 300;
		// Each size is rounded separately before the subtraction, so the two page widths always
		// add up exactly to the rounded spread width.
		var leftPageWidthPx = (int)Math.Round(spreadSizeInfo.LeftPage.Width * dpi);
		var spreadWidthPx = (int)Math.Round(spreadSizeInfo.SpreadSize.Width * dpi);
		var spreadHeightPx = (int)Math.Round(spreadSizeInfo.SpreadSize.Height * dpi);

		var alignment = index == 0 ? BackgroundAlignment.Leftpage : BackgroundAlignment.Rightpage;

		var background = new BackgroundElement(element);
		background.Index = index;
		background.Alignment = alignment;
		background.Location.X = index == 0 ? 0 : leftPageWidthPx;
		background.Location.Y = 0;
		background.Location.Width = index == 0 ? leftPageWidthPx : (spreadWidthPx - leftPageWidthPx);
		background.Location.Height = spreadHeightPx;
		return background;
	}
}
