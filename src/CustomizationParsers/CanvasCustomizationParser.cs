/*
 * Checks that every spread of a canvas customization has size, margin and wrapping children and
 * returns the spreads unchanged.
 */
using System.Xml.Linq;
using System.Xml.XPath;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.CustomizationParsers;

public class CanvasCustomizationParser : ICanvasCustomizationParser
{
	public IList<XElement> GetXmlSpreadElements(XElement customizationData)
	{
		var spreads = customizationData.XPathSelectElements("//spreads/spread").ToList();
		for (int i = 0; i < spreads.Count; i++)
		{
			var spread = spreads[i];
			// The checks run spread by spread in the order size, margin, wrapping, so the first
			// gap found names its spread index in the exception. If there are no spreads, the
			// method returns an empty list.
			if (spread.Element("size") is null)
				throw new InvalidOperationException($"Invalid customization data: Size node is not found for spread {i}");
			if (spread.Element("margin") is null)
				throw new InvalidOperationException($"Invalid customization data: Margin node is not found for spread {i}");
			if (spread.Element("wrapping") is null)
				throw new InvalidOperationException($"Invalid customization data: Wrapping node is not found for spread {i}");
		}
		return spreads;
	}
}
