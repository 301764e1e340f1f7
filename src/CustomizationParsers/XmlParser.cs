using System.Globalization;
using System.Xml.Linq;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.CustomizationParsers;

/// <summary>
/// This class is for parsing xml data to simple types
/// </summary>
public class XmlParser : IXmlParser
{
    /// <inheritdoc />
    public string GetString(XAttribute attribute)
    {
        // Missing nodes read as an empty string, never null.
        return attribute?.Value ?? string.Empty;
    }

    /// <inheritdoc />
    public string GetString(XElement element)
    {
        return element?.Value ?? string.Empty;
    }

    /// <inheritdoc />
    public double GetDouble(XAttribute attribute)
    {
        return this.GetDouble(attribute?.Value);
    }

    /// <inheritdoc />
    public bool GetBool(XAttribute attribute)
    {
        return this.GetBool(attribute?.Value);
    }

    /// <inheritdoc />
    public int GetInteger(XAttribute attribute)
    {
        return this.GetInteger(attribute?.Value);
    }

    /// <inheritdoc />
    public double GetDouble(XElement element)
    {
        return this.GetDouble(element?.Value);
    }

    /// <inheritdoc />
    public bool GetBool(XElement element)
    {
        return this.GetBool(element?.Value);
    }

    /// <inheritdoc />
    public int GetInteger(XElement element)
    {
        return this.GetInteger(element?.Value);
    }

    /// <summary>
    /// Missing or unparsable values become 0, so a genuine 0 can't be told apart from a missing
    /// value. Parsing uses the invariant culture, as the XML writes numbers with a decimal point.
    /// </summary>
    private double GetDouble(string value) => !double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var result) ? 0 : result;
    private int GetInteger(string value) => !int.TryParse(value, out var result) ? 0 : result;
    /// <summary>
    /// Accepts "true"/"false" (any case) and "1"; anything else, including null, is false.
    /// </summary>
    private bool GetBool(string value) => bool.TryParse(value, out var result) ? result : value switch
    {
        "1" => true,
        "0" => false,
        _ => false
    };
}
