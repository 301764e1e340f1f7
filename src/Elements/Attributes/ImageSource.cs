namespace Mivolin.ProductParsing.Elements.Attributes
{
    /// <summary>
    /// Represents the attributes of an image element's image source.
    /// </summary>
    public sealed class ImageSource
    {
        /// <summary>
        /// Width and Height stay null when the source size is unknown.
        /// </summary>
        public string ICode { get; set; } = string.Empty;
        public string Color { get; set; } = string.Empty;
        public double? Width { get; set; }
        public double? Height { get; set; }
    }
}
