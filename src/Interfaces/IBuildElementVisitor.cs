namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// Visitor that fills every element from its xml
/// </summary>
public interface IBuildElementVisitor : IVisitor
{
}
