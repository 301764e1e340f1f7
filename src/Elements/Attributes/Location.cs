/*
 * Mutable position, size and rotation angle of an element; the factories fill X, Y, Width and
 * Height from the spread size times 300.
 */
using System.Xml.Linq;

namespace Mivolin.ProductParsing.Elements.Attributes
{
    /// <summary>
    /// Represents element location attributes.
    /// </summary>
    public class Location
    {
        public double Angle { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}
