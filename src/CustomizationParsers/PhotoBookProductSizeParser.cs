using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.CustomizationParsers;

/// <summary>
/// This class is to parse sizes of all spreads and pages of photobook product to model for later usage
/// </summary>
public class PhotoBookProductSizeParser : IPhotoBookProductSizeParser
{
    /// <summary>
    /// Message of exception
    /// </summary>
    public const string InvalidDataExceptionMessage = "Can't parse size info";
    private readonly IXmlParser xml;

    /// <summary>
    /// Constructor takes xml parser
    /// </summary>
    /// <param name="xml"></param>
    public PhotoBookProductSizeParser(IXmlParser xml)
    {
        this.xml = xml;
    }

    /// <summary>
    /// Parse element to spread size model
    /// </summary>
    /// <param name="sizeInfo"></param>
    /// <returns></returns>
    /// <exception cref="InvalidDataException"></exception>
    public SpreadSizeInfo GetSpreadSizeInfo(XElement sizeInfo)
    {
        // Null input and any missing size child both throw with the same message.
        if (sizeInfo == null)
        {
            throw new InvalidDataException(InvalidDataExceptionMessage);
        }

        var spreadSizeInfo = new SpreadSizeInfo();
        this.ParseSize(sizeInfo.Element("spreadSize"), spreadSizeInfo.SpreadSize);
        // The first and second pageSize of this size element are the left and right pages.
        this.ParseSize(sizeInfo.XPathSelectElement("pageSize[1]"), spreadSizeInfo.LeftPage);
        this.ParseSize(sizeInfo.Element("spineSize"), spreadSizeInfo.Spine);
        this.ParseSize(sizeInfo.XPathSelectElement("pageSize[2]"), spreadSizeInfo.RightPage);
        this.ParseSize(sizeInfo.Element("safeareaSize"), spreadSizeInfo.SafeArea);
        // Bleed attributes that are missing or not numbers become 0 instead of throwing.
        spreadSizeInfo.SpreadSize.BleedX = this.xml.GetDouble(sizeInfo.Attribute("bleedX"));
        spreadSizeInfo.SpreadSize.BleedY = this.xml.GetDouble(sizeInfo.Attribute("bleedY"));

        return spreadSizeInfo;
    }

    private void ParseSize(XElement element, Location location)
    {
        if (element == null)
        {
            throw new InvalidDataException(InvalidDataExceptionMessage);
        }

        location.X = this.xml.GetDouble(element.Attribute("x"));
        location.Y = this.xml.GetDouble(element.Attribute("y"));
        location.Width = this.xml.GetDouble(element.Attribute("width"));
        location.Height = this.xml.GetDouble(element.Attribute("height"));
    }
}
