namespace Mivolin.ProductParsing.Elements.Attributes
{
    /// <summary>
    /// Represents an image element's frame attributes.
    /// </summary>
    public sealed class Frame
    {
        /// <summary>
        /// Frame asset code and the colour used to fill it.
        /// </summary>
        public string ICode { get; set; } = string.Empty;
        public string ColorFill { get; set; } = string.Empty;
    }
}
