namespace Mivolin.ProductParsing.Elements.Attributes
{
    /// <summary>
    /// Represents an image element's mask attributes.
    /// </summary>
    public sealed class Mask
    {
        /// <summary>
        /// Mask asset code for an image element.
        /// </summary>
        public string ICode { get; set; } = string.Empty;
    }
}
