using System.Threading;
using System.Threading.Tasks;
using Mivolin.ProductParsing.Elements;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface visits every kind of element
/// </summary>
public interface IVisitor
{
    /// <summary>
    /// Visits a background element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(BackgroundElement element, CancellationToken token);

    /// <summary>
    /// Visits a calendar element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(CalendarElement element, CancellationToken token);

    /// <summary>
    /// Visits a cover text element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(CoverTextElement element, CancellationToken token);

    /// <summary>
    /// Visits a cover title element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(CoverTitleElement element, CancellationToken token);

    /// <summary>
    /// Visits an image element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(ImageElement element, CancellationToken token);

    /// <summary>
    /// Visits a logo element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(LogoElement element, CancellationToken token);

    /// <summary>
    /// Visits a qr code element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(QrCodeElement element, CancellationToken token);

    /// <summary>
    /// Visits a sticker element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(StickerElement element, CancellationToken token);

    /// <summary>
    /// Visits a text bubble element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(TextBubbleElement element, CancellationToken token);

    /// <summary>
    /// Visits a text element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(TextElement element, CancellationToken token);

    /// <summary>
    /// Visits an uploaded sticker element
    /// </summary>
    /// <param name="element">Target element</param>
    /// <param name="token"></param>
    /// <returns></returns>
    Task VisitAsync(UStickerElement element, CancellationToken token);
}
