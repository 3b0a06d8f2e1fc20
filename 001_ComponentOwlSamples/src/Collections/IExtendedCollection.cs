using System.Collections.Generic;

namespace ComponentOwl.Samples.Collections
{
    /// <summary>
    /// Represents an extended collection of objects that can be individually accessed by index.
    /// </summary>
    /// <typeparam name="TItem">The type of elements in the collection.</typeparam>
    public interface IExtendedCollection<TItem> : ICollection<TItem>, System.Collections.ICollection
    {
        /// <summary>
        /// Adds the elements of the specified enumerable object to the end of the collection.
        /// </summary>
        void AddRange (System.Collections.IEnumerable items);

        /// <summary>
        /// Removes the first occurrences of the elements of the specified enumerable collection from the collection.
        /// </summary>
        void RemoveRange (System.Collections.IEnumerable items);
    }
}
