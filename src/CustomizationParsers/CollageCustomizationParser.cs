/*
 * Reads collage customization data after a version check: it turns the spreads into an indexed
 * list that each carries the shared size node, and reads the wrapping and material codes. Each
 * public method runs the version check first, so they can be called in any order.
 */
using System.Xml.Linq;
using System.Xml.XPath;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.CustomizationParsers;

public class CollageCustomizationParser : ICollageCustomizationParser
{
	private readonly ICollageVersionChecker versionChecker;

	public CollageCustomizationParser(ICollageVersionChecker versionChecker)
	{
		this.versionChecker = versionChecker;
	}

	public IList<XElement> GetXmlSpreadElements(XElement customizationData)
	{
		versionChecker.EnsureVersion(customizationData);
		var sizeElement = customizationData.XPathSelectElement("//info/size");
		if (sizeElement == null)
			throw new InvalidOperationException("Invalid customization data: size not found");
		var spreads = customizationData.XPathSelectElements("//spreads/spread").ToList();

		for (var i = 0; i < spreads.Count; i++)
		{
			var spreadElement = spreads[i];
			spreadElement.SetAttributeValue("index", i);
			// Every spread gets the same info/size node, and CollageElementFactory later reads it
			// back as the spread's size child.
			spreadElement.Add(sizeElement);
		}

		return spreads;
	}

	public int? GetWrappingType(XElement customizationData)
	{
		versionChecker.EnsureVersion(customizationData);
		var element = customizationData.XPathSelectElement("//info/wrapping");
		// A missing or empty wrapping node gives null rather than an error, but a non-numeric
		// value throws from int.Parse.
		return element != null && !string.IsNullOrEmpty(element.Value) ? int.Parse(element.Value) : null;
	}

	public int GetMaterialType(XElement customizationData)
	{
		versionChecker.EnsureVersion(customizationData);
		var element = customizationData.XPathSelectElement("//info/material");
		if (element == null)
			throw new InvalidOperationException("Invalid customization version");

		// Unlike wrapping, a missing material node throws.
		return int.Parse(element.Value);
	}
}
