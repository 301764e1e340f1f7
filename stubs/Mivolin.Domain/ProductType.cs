// Stand-in for the maker's Mivolin.Domain package, which no registry serves. It holds only the
// ProductType members that Mivolin.ProductParsing names.
namespace Mivolin.Domain.Enums;

/// <summary>
/// Kind of printed product
/// </summary>
public enum ProductType
{
    Book,
    Calendar,
    Collage,
    Card,
    SmartPrint,
    MidnightPrint,
    MetallicPrint,
    CoasterPrint,
    MetalPrint,
    PerspexPrint,
    StretchedCanvas,
    VividChroma,
    CanvasPrint,
    TilePrint,
    Canvas,
    RigidCover,
    SmartCasePhotobook,
}
