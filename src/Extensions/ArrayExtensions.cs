namespace Backpack.Extensions
{
    /// <summary>
    /// Useful array extensions.
    /// </summary>
    public static class ArrayExtensions
    {
        /// <summary>
        /// Determines if the item index is out of bounds of the collection.
        /// </summary>
        /// <param name="array">A given integer array instance.</param>
        /// <param name="index">An index location within the given list.</param>
        /// <returns>A boolean indicating whether the index is out of bounds.</returns>
        public static bool OutOfBounds(this int[] array, int index)
        {
            // Valid indexes run from 0 to Length - 1; for a length 3 array, both -1 and 3 are out
            // of bounds. A null array throws NullReferenceException.
            return index < 0 || index >= array.Length;
        }

        /// <summary>
        /// Determines if the item index is out of bounds of the collection.
        /// </summary>
        /// <param name="array">A given string array instance.</param>
        /// <param name="index">An index location within the given list.</param>
        /// <returns>A boolean indicating whether the index is out of bounds.</returns>
        public static bool OutOfBounds(this string[] array, int index)
        {
            // Same rule for string arrays.
            return index < 0 || index >= array.Length;
        }
    }
}
