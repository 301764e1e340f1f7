/*
 * Four independent padding distances, which a text bubble uses as the insets of its image source.
 */
namespace Mivolin.ProductParsing.Elements.Attributes
{
    /// <summary>
    /// Represents an element's paddings.
    /// </summary>
    public sealed class Paddings
    {
        public double PaddingLeft { get; set; }
        public double PaddingTop { get; set; }
        public double PaddingRight { get; set; }
        public double PaddingBottom { get; set; }
    }
}
