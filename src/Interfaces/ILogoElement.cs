namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// The element that is a logo 
/// </summary>
public interface ILogoElement
{
    /// <summary>
    /// Indicates that a custom logo is used.
    /// false for using the default logo.
    /// </summary>
    bool CustomLogo { get; set; }
}
