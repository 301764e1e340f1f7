namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Element with HEX color filling fully a container.
/// </summary>
public interface IElementWithColorFill
{
    /// <summary>
    /// HEX color to fill the container with fully. Is specified if no image is needed in container.
    /// </summary>
    string ColorFill { get; set; }
}
