/*
 * Rejects customization data whose ver attribute is missing, cannot be parsed or is below 2.0.0.
 */
using System.Xml.Linq;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.CustomizationParsers;

public class CollageVersionChecker : ICollageVersionChecker
{
	public void EnsureVersion(XElement customizationData)
	{
		var versionAttribute = customizationData.Attribute("ver");
		// Version(2,0) has an undefined build part and compares below 2.0.0, so "2.0" is rejected,
		// while "2.0.0" and "2.1" pass.
		if (!Version.TryParse(versionAttribute?.Value, out var res) || res < new Version(2, 0, 0))
		{
			throw new InvalidOperationException("Invalid customization version");
		}
	}
}
