using Mivolin.ProductParsing.Elements.Attributes;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface contains description of design asset
/// </summary>
public interface IAssetSource
{
    /// <summary>
    /// Code of an asset
    /// </summary>
    public string Code { get; }
    
    /// <summary>
    /// Type of an asset
    /// </summary>
    public AssetKind AssetKind { get; }
}
