namespace Mivolin.ProductParsing.Elements.Attributes
{
    /// <summary>
    /// Represents an image element's overlay attributes.
    /// </summary>
    public sealed class Overlay
    {
        /// <summary>
        /// Overlay asset code and its fill colour.
        /// </summary>
        public string ICode { get; set; } = string.Empty;
        public string ColorFill { get; set; } = string.Empty;
    }
}
