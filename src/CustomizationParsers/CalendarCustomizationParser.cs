/*
 * Prepares the spreads of a calendar customization document in place: it checks for page size,
 * start date and settings, then gives each spread an index, a size child and a month date on each
 * of its calendar elements. It returns the same spread elements it changed.
 */
using System.Xml.Linq;
using System.Xml.XPath;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.CustomizationParsers;

public class CalendarCustomizationParser : ICalendarCustomizationParser
{
	/// <summary>
	/// Searches for info, pageSize, startDate and spreads anywhere in the tree with the // XPath
	/// prefix, but looks for settings only as a direct child. Any missing node, or a width or
	/// height attribute that is not there, throws InvalidOperationException.
	/// </summary>
	public IList<XElement> GetXmlSpreadElements(XElement customizationData, int calendarType)
	{
		var pageSizeElement = customizationData.XPathSelectElement("//info/pageSize");
		if (pageSizeElement == null)
			throw new InvalidOperationException("Invalid customization data: pageSize not found");

		var startDateXml = customizationData.XPathSelectElement("//info/startDate");
		if (startDateXml == null)
			throw new InvalidOperationException("Invalid customization data: startDate not found");

		var culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
		var startDate = DateOnly.Parse(startDateXml.Value, culture);

		var settingsElement = customizationData.Element("settings");
		if (settingsElement == null)
			throw new InvalidOperationException("Invalid customization data: settings not found");

		var spreads = customizationData.XPathSelectElements("//spreads/spread").ToList();
		for (var i = 0; i < spreads.Count; i++)
		{
			// Spreads 0 and 1 both get the start month, spread 2 gets one month later and spread 3
			// gets two months later.
			var spreadDate = startDate.AddMonths(i > 0 ? i - 1 : 0);
			var spreadElement = spreads[i];
			var width = pageSizeElement.Attribute("width")?.Value;
			if (width == null)
				throw new InvalidOperationException("Can't parse width of calendar");
			// The XML writes numbers with a decimal point, so they are read with the invariant
			// culture.
			var w = double.Parse(width, System.Globalization.CultureInfo.InvariantCulture);

			var height = pageSizeElement.Attribute("height")?.Value;
			if (height == null)
				throw new InvalidOperationException("Can't parse height of calendar");
			var h = double.Parse(height, System.Globalization.CultureInfo.InvariantCulture);
			// Type 1 makes the first spread half the page height plus an eighth. For example, a
			// height of 11 becomes 5.5 + 0.125 = 5.625.
			if (calendarType == /*CalendarTypes.VERTICAL_FOLD_IN_CENTER*/1 && i == 0)
			{
				h /= 2;
				h += 1 / 8.0;
			}

			spreadElement.SetAttributeValue("index", i);

			spreadElement.Add(new XElement("size",
				new XAttribute("width", w),
				new XAttribute("height", h)
			));

			foreach (var calendarElement in spreadElement.XPathSelectElements("elements/calendar"))
			{
				// The date is written back with the same en-US culture it was parsed with.
				calendarElement.SetAttributeValue("date", spreadDate.ToString(culture));
				calendarElement.Add(settingsElement);
			}

			if (calendarType == /*CalendarTypes.VERTICAL_FOLD_IN_CENTER*/1 && i == 0)
			{
				// Only the first background survives on this spread; ToList takes them all before
				// any is removed.
				foreach (var backgroundElement in spreadElement.XPathSelectElements("elements/background").Skip(1).ToList())
					backgroundElement.Remove();
			}
		}

		return spreads;
	}
}
