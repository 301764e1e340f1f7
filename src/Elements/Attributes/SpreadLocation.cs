namespace Mivolin.ProductParsing.Elements.Attributes
{
    /// <summary>
    /// Represents spread location attributes.
    /// </summary>
    public sealed class SpreadLocation : Location
    {
        /// <summary>
        /// Spread location extended with horizontal and vertical bleed.
        /// </summary>
        public double BleedX { get; set; }
        public double BleedY { get; set; }
    }
}
