using System.Collections.Generic;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have collection of assets used in design
/// </summary>
public interface IAssetSources
{
    /// <summary>
    /// Collection of assets
    /// </summary>
    public IReadOnlyList<IAssetSource> AssetSources { get; }
}
