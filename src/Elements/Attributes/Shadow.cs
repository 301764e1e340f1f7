namespace Mivolin.ProductParsing.Elements.Attributes
{
    /// <summary>
    /// Represents a shadow attributes.
    /// </summary>
    public sealed class Shadow
    {
        /// <summary>
        /// Colour defaults to black; Distance applies only when Show is set.
        /// </summary>
        public bool Show { get; set; }
        public string Color { get; set; } = "#000000";
        public int Distance { get; set; }
    }
}
