using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.CustomizationParsers;

/// <summary>
/// This class is for parsing xml data to model for further usage
/// </summary>
public class SmartPrintCustomizationParser : ISmartPrintCustomizationParser
{
    /// <summary>
    /// This method takes xml data and returns only needed xml parts list
    /// </summary>
    /// <param name="customizationData"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    public IList<XElement> GetXmlSpreadElements(XElement customizationData)
    {
        // Returns the spreads in document order and fails on the first one without a size child,
        // naming its position.
        var spreads = customizationData.XPathSelectElements("//spreads/spread").ToList();

        for (int i = 0; i < spreads.Count; i++)
        {
            if (spreads[i].XPathSelectElement("size") == null)
            {
                throw new InvalidOperationException($"Invalid customization data: size not found for image {i}");
            }
        }

        return spreads;
    }
}
