/*
 * Border settings for an element: a shown flag, a color defaulting to black, an integer width and
 * an inner flag.
 */
namespace Mivolin.ProductParsing.Elements.Attributes
{
    /// <summary>
    /// Represents a border attributes.
    /// </summary>
    public sealed class Border
    {
        public bool Show { get; set; }
        public string Color { get; set; } = "#000000";
        public int Width { get; set; }
        public bool Inner { get; set; }
    }
}
