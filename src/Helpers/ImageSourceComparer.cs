/*
 * Treats image sources as equal when their codes match, ignoring source width and height, so the
 * same image used twice counts once.
 */
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Helpers;

public class ImageSourceComparer : IEqualityComparer<IImageSource>
{
    public bool Equals(IImageSource? x, IImageSource? y)
    {
        // Both are null
        if (x == null && y == null)
        {
            return true;
        }
        return x is not null && y is not null && x.ICode == y.ICode;
    }
    public int GetHashCode(IImageSource obj)
    {
        // Hashes only ICode, which keeps the hash consistent with Equals.
        return obj.ICode.GetHashCode();
    }
}
