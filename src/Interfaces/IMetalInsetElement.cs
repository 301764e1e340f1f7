namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Defines element that can be printed on metal and that is threated specifically
/// </summary>
public interface IMetalInsetElement : IElementWithImageSource, IElementWithLocation
{
    /// <summary>
    /// Element is printed as a metal inset
    /// </summary>
    bool MetalInset { get; set; }
}
