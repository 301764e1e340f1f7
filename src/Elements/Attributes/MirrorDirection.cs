using System;

namespace Mivolin.ProductParsing.Elements.Attributes;

/// <summary>
/// This is enum for define direction of mirror reflection of given element
/// </summary>
[Flags]
public enum MirrorDirection
{
    /// <summary>
    /// No reflection
    /// </summary>
    None = 0,
    /// <summary>
    /// Reflecting to top
    /// </summary>
    Top = 0x1,
    /// <summary>
    /// Reflecting to right
    /// </summary>
    Right = 0x2,
    /// <summary>
    /// Reflecting to bottom
    /// </summary>
    Bottom = 0x4,
    /// <summary>
    /// Reflecting to left
    /// </summary>
    Left = 0x8,
}
