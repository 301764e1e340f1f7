namespace Mivolin.ProductParsing.Elements.Attributes
{
    /// <summary>
    /// Represents size information of a spread.
    /// </summary>
    public sealed class SpreadSizeInfo
    {
        /// <summary>
        /// Gets the spread size.
        /// </summary>
        public SpreadLocation SpreadSize { get; } = new SpreadLocation();

        /// <summary>
        /// Gets the left page location.
        /// </summary>
        public Location LeftPage { get; } = new Location();

        /// <summary>
        /// Gets the spine location.
        /// </summary>
        public Location Spine { get; } = new Location();

        /// <summary>
        /// Gets the right page location.
        /// </summary>
        public Location RightPage { get; } = new Location();

        /// <summary>
        /// Gets the safe area location.
        /// </summary>
        public Location SafeArea { get; } = new Location();
    }
}
