/*
 * Treats two asset sources as equal when both their kind and code match, so an asset reported by
 * several elements counts once in hashed collections.
 */
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Helpers;

public class AssetSourceComparer : IEqualityComparer<IAssetSource>
{
    public bool Equals(IAssetSource? x, IAssetSource? y)
    {
        // Both are null
        if (x == null && y == null)
        {
            return true;
        }
        if (x is not null && y is not null)
        {
            return x.AssetKind == y.AssetKind &&
                x.Code == y.Code;
        }
        // Exactly one null argument compares as unequal.
        return false;
    }

    public int GetHashCode(IAssetSource obj)
    {
        // Hashes the same two fields that Equals compares, so equal sources always produce equal
        // hashes.
        return HashCode.Combine(obj.Code, obj.AssetKind);
    }
}
