using System;

namespace Backpack.Extensions
{
    /// <summary>
    /// Object refs.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Provides something of a 'safty' deref of a complex object.
        /// </summary>
        /// <typeparam name="T">The type of the 'base' object.</typeparam>
        /// <typeparam name="TResult">The result type.</typeparam>
        /// <param name="item">The base instance.</param>
        /// <param name="deriver">A method to derive from the object instance.</param>
        /// <returns>The result that is defaulted when needed.</returns>
        public static TResult Ref<T, TResult>(this T item, Func<T, TResult> deriver)
        {
            // default(TResult) is null for references and 0 for numbers, so a result of 0 cannot
            // tell a null item from a derived zero.
            return Ref<T, TResult>(item, deriver, default(TResult));
        }

        /// <summary>
        /// Provides something of a 'safty' deref of a complex object.
        /// </summary>
        /// <typeparam name="T">The type of the 'base' object.</typeparam>
        /// <typeparam name="TResult">The result type.</typeparam>
        /// <param name="item">The base instance.</param>
        /// <param name="deriver">A method to derive from the object instance.</param>
        /// <returns>The result that is defaulted when needed.</returns>
        public static TResult Ref<T, TResult>(this T item, Func<T, TResult> deriver, TResult defaultValue)
        {
            // For a non-nullable value type T this is never true, so deriver always runs. A
            // Nullable T without a value counts as null.
            if (item == null)
                return defaultValue;

            // Exceptions thrown by deriver propagate; only the item itself is guarded, not members
            // it reaches.
            return deriver(item);
        }
    }
}
