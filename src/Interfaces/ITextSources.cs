using System.Collections.Generic;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have collection of texts used in design
/// </summary>
public interface ITextSources
{
    /// <summary>
    /// Collection of texts
    /// </summary>
    public IReadOnlyList<ITextSource> TextSources { get; }
}
