/*
 * Four side distances stored as a value type and read from a space-separated string in the CSS
 * shorthand order. One value sets all sides, two set top and bottom then left and right, three set
 * top, then left and right, then bottom, and four go top, right, bottom, left.
 */
using System.Globalization;
using System.Linq;

namespace Mivolin.ProductParsing.Elements.Attributes;

public struct Thickness
{
    public double Left { get; private set; } = 0;
    public double Top { get; private set; } = 0;
    public double Right { get; private set; } = 0;
    public double Bottom { get; private set; } = 0;
    public Thickness()
    {
    }
    public Thickness(string value)
    {
        // A null, empty or whitespace string leaves every side at zero.
        if (string.IsNullOrWhiteSpace(value))
            return;
        // Split on single spaces, parsed with the invariant culture; a double space or non-numeric
        // part throws. Five or more values leave all sides zero.
        var parts = value.Split(" ").Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToList();
        switch (parts.Count)
        {
            case 1:
                Left = Top = Right = Bottom = parts[0];
                break;
            case 2:
                Top = Bottom = parts[0];
                Left = Right = parts[1];
                break;
            case 3:
                Top = parts[0];
                Left = Right = parts[1];
                Bottom = parts[2];
                break;
            case 4:
                Top = parts[0];
                Right = parts[1];
                Bottom = parts[2];
                Left = parts[3];
                break;
        }
    }
}
