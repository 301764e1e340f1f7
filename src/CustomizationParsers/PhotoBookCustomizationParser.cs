/*
 * Turns a photo book's customization XML into the list of spreads that later parsing reads, with
 * the first spread treated as the cover. The steps run in a fixed order. Cover colour is added
 * while spreads[0] is still the cover. Then synthetic end-page spreads are optionally inserted at
 * the front and back. Last, every spread, inserted or original, gets an index and a sizeInfo child
 * built from the selected product set. The spreads taken from the document are its own nodes, so
 * these additions change customizationData itself, while inserted end pages exist only in the
 * returned list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Mivolin.Domain.Enums;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.CustomizationParsers;

/// <summary>
/// This class parse xml data in order to make it easier to retrieve in required spreads
/// </summary>
public class PhotoBookCustomizationParser : IPhotoBookCustomizationParser
{
    /// <summary>
    /// Parses productSize spread elements into numeric sizes; here only their bleed values are
    /// used.
    /// </summary>
    private readonly IPhotoBookProductSizeParser productSizeParser;
    /// <summary>
    /// Reads end-page and frosted colours as integers for the synthetic background sources.
    /// </summary>
    private readonly IXmlParser xml;

    /// <summary>
    /// Constructor takes some helper objects for defining size of required areas.
    /// </summary>
    /// <param name="productSizeParser"></param>
    /// <param name="xml"></param>
    public PhotoBookCustomizationParser(IPhotoBookProductSizeParser productSizeParser, IXmlParser xml)
    {
        this.productSizeParser = productSizeParser;
        this.xml = xml;
    }

    /// <inheritdoc />
    public IList<XElement> GetXmlSpreadElements(XElement customizationData, string coverColor, bool skipEndPages)
    {
        // "//spreads/spread" matches at any depth, in document order, so the first match is taken
        // as the cover.
        var spreads = customizationData.XPathSelectElements("//spreads/spread").ToList();
        // Must run before AddEndPages, which inserts at index 1 and would otherwise leave the
        // cover position ambiguous.
        this.SetCoverColor(coverColor, spreads);

        var productKind = customizationData.Element("productKind")
                          ?? throw new InvalidDataException("Can't find <productKind/> in customization.xml");

        // A missing type element yields a null value, which fails TryParse and throws.
        if (!Enum.TryParse(productKind.Element("type")?.Value, out ProductType productType))
        {
            throw new InvalidDataException("Can't find product type");
        }

        if (!skipEndPages)
        {
            this.AddEndPages(customizationData, spreads, productType);
        }

        // Null means end pages were skipped, and AddSizeInfo then marks no frosted spreads; false
        // is the starting value when end pages are added.
        bool? hasFrostedColor = skipEndPages
            ? null
            : false;

        if (productType == ProductType.SmartCasePhotobook && hasFrostedColor.HasValue)
        {
            var extraPages = customizationData.Element("extraPages");
            // Only the front frosted colour decides this, matching the extra spread AddEndPages
            // inserts at index 2.
            hasFrostedColor = extraPages?.Element("first")?.Element("frostedColor") != null;
        }

        // Sizing comes after all insertions, so index attributes reflect the final list positions.
        this.AddSizeInfo(spreads, productKind, productType, hasFrostedColor);

        return spreads;
    }

    /// <inheritdoc />
    public XElement GetXmlBookKindElement(XElement customizationData)
    {
        // Returns the first bookKind under any details element, or null when there is none.
        return customizationData.XPathSelectElement("//details/bookKind");
    }

    /// <summary>
    /// Add cover color elements to all required spreads
    /// </summary>
    /// <param name="coverColor"></param>
    /// <param name="spreads"></param>
    private void SetCoverColor(string coverColor, List<XElement> spreads)
    {
        var cover = spreads.FirstOrDefault();
        // An empty spread list or an empty colour leaves the document untouched.
        if (cover == null || string.IsNullOrEmpty(coverColor))
        {
            return;
        }

        // Only the cover's own titles and texts get the cover colour.
        var titles = cover.XPathSelectElements("elements/title");
        foreach (var xElement in titles)
        {
            xElement.Add(new XElement("coverColor", coverColor));
        }

        var captions = cover.XPathSelectElements("elements/text");
        foreach (var xElement in captions)
        {
            xElement.Add(new XElement("coverColor", coverColor));
        }
    }

    /// <summary>
    /// Define sizes for all spreads and pages and add corresponding info to each spread
    /// </summary>
    /// <param name="spreads"></param>
    /// <param name="productKind"></param>
    /// <param name="productType"></param>
    /// <param name="hasFrostedColor"></param>
    /// <exception cref="InvalidDataException"></exception>
    private void AddSizeInfo(List<XElement> spreads, XElement productKind, ProductType productType, bool? hasFrostedColor)
    {
        // Prefers the first "...Set" child whose selected attribute is exactly "true", and
        // otherwise takes the first "...Set" child.
        var selectedSet = productKind.Elements()
                              .Where(t => t.Name.LocalName.EndsWith("Set"))
                              .FirstOrDefault(t => t.Attribute("selected")?.Value == "true") ??
                          productKind.Elements().Where(t => t.Name.LocalName.EndsWith("Set")).FirstOrDefault();
        if (selectedSet == null)
        {
            throw new InvalidDataException("Can't find selected product set in customization.xml");
        }

        // The ".//" path searches only below the selected set, so no other set's sizes match.
        var coverSizeInfo = selectedSet.XPathSelectElement(".//productSize/spread[@index='0']")
                            ?? throw new InvalidDataException("Can't find cover size info in customization.xml");

        // not(@index='0') also matches a spread with no index attribute, so such a spread counts
        // as a regular spread size.
        var spreadSizeInfo = selectedSet.XPathSelectElement(".//productSize/spread[not(@index='0')]")
                             ?? throw new InvalidDataException("Can't find spread size info in customization.xml");

        var cover = this.productSizeParser.GetSpreadSizeInfo(coverSizeInfo);
        var spread = this.productSizeParser.GetSpreadSizeInfo(spreadSizeInfo);

        for (int i = 0; i < spreads.Count; i++)
        {
            // Works on a copy because the element is renamed and stripped below; doing that to the
            // original would alter the selected set and the next iteration.
            var sizeInfoElement = XElement.Parse((i == 0 ? coverSizeInfo : spreadSizeInfo).ToString());
            var sizeInfo = i == 0 ? cover : spread;
            sizeInfoElement.Name = "sizeInfo";
            // Drops every attribute of the copy, including index, so sizeInfo carries only bleedX
            // and bleedY while keeping its child size elements.
            sizeInfoElement.RemoveAttributes();
            sizeInfoElement.SetAttributeValue("bleedX", sizeInfo.SpreadSize.BleedX);
            sizeInfoElement.SetAttributeValue("bleedY", sizeInfo.SpreadSize.BleedY);

            var spreadElement = spreads[i];
            // An example: with one front end page inserted, the document's second spread gets
            // index 2.
            spreadElement.SetAttributeValue("index", i);
            spreadElement.Add(sizeInfoElement);

            if (productType == ProductType.SmartCasePhotobook && hasFrostedColor.HasValue)
            {
                // With a frosted front page the order is cover 0, end page 1, frosted page 2, so
                // the first content spread is 3, and otherwise it is 2. With a frosted back page,
                // a list of 10 marks spread 7 (Count-3), and otherwise spread 8 (Count-2). isFirst
                // is checked first, so when both match the value is "0".
                bool isFirst = hasFrostedColor.Value ? i == 3 : i == 2;
                bool isLast = hasFrostedColor.Value ? i == spreads.Count - 3 : i == spreads.Count - 2;

                if (isFirst || isLast)
                {
                    // SpreadParser reads this and moves the first background ("0") or the second
                    // ("1") to the end of the spread's elements.
                    spreadElement.SetAttributeValue("frostedSpread", isFirst ? "0" : "1");
                }
            }
        }
    }

    /// <summary>
    /// Sets color of end pages according to design data.
    /// </summary>
    /// <param name="customizationData">XML with target design data.</param>
    /// <param name="spreads">List of spreads. Will be added to.</param>
    /// <param name="productType">Product type for special handling for some products.</param>
    private void AddEndPages(XElement customizationData, List<XElement> spreads, ProductType productType)
    {
        var extraPages = customizationData.Element("extraPages");
        if (extraPages != null)
        {
            var first = extraPages.Element("first");
            if (first != null)
            {
                var color = this.xml.GetInteger(first.Element("color"));
                var src1 = new XElement("source", new XElement("color", color));
                var src2 = new XElement("source", new XElement("color", color));
                var firstPage = new XElement("spread", new XElement("elements", new XElement("background", src1), new XElement("background", src2)));
                // Inserting at index 1 needs at least the cover in the list, because
                // List.Insert(1) on an empty list throws ArgumentOutOfRangeException.
                spreads.Insert(1, firstPage);

                if (productType == ProductType.SmartCasePhotobook)
                {
                    var frostedColor = first.Element("frostedColor");
                    if (frostedColor != null)
                    {
                        var frosted = this.xml.GetInteger(frostedColor);
                        src1 = new XElement("source", new XElement("color", color));
                        // The frosted spread pairs the end-page colour with the frosted colour and
                        // sits between the front end page and the first content spread.
                        src2 = new XElement("source", new XElement("color", frosted));
                        firstPage = new XElement("spread", new XElement("elements", new XElement("background", src1), new XElement("background", src2)));
                        spreads.Insert(2, firstPage);
                    }
                }
            }

            var last = extraPages.Element("last");
            if (last != null)
            {
                // For SmartCasePhotobook with a back frosted colour, the frosted spread is added
                // before the back end page, so the end page stays last.
                var backColor = this.xml.GetInteger(last.Element("color"));
                var color = backColor;
                if (productType == ProductType.SmartCasePhotobook)
                {
                    var frostedColor = last.Element("frostedColor");
                    if (frostedColor != null)
                    {
                        color = this.xml.GetInteger(frostedColor);

                        var src1 = new XElement("source", new XElement("color", color));
                        var src2 = new XElement("source", new XElement("color", backColor));
                        var page = new XElement("spread", new XElement("elements", new List<XElement>() { new("background", src1), new("background", src2) }));
                        spreads.Add(page);
                    }
                }

                var logo = last.Element("logo");
                var firstSource = new XElement("source", new XElement("color", backColor));
                var secondSource = new XElement("source", new XElement("color", backColor));
                var elements = new List<XElement> { new("background", firstSource), new("background", secondSource) };
                // A logo that already has a parent is cloned when added, so the document's own
                // logo element remains where it is.
                if (logo != null && productType != ProductType.RigidCover && productType != ProductType.SmartCasePhotobook)
                {
                    elements.Add(logo);
                }

                var lastPage = new XElement("spread", new XElement("elements", elements));
                spreads.Add(lastPage);
            }
        }
        else if (productType == ProductType.RigidCover || productType == ProductType.SmartCasePhotobook)
        {
            var src = new XElement("source", new XElement("color", "0"));
            var ePage = new XElement("spread", new XElement("elements", new XElement("background", src), new XElement("background", src)));
            // The back end page is a copy, so each end page is its own node.
            spreads.Insert(1, ePage);
            spreads.Add(new XElement(ePage));
        }
    }
}
