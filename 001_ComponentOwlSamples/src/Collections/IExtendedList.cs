using System.Collections;
using System.Collections.Generic;

namespace ComponentOwl.Samples.Collections
{
    /// <summary>
    /// Represents an extended collection of objects that can be individually accessed by index.
    /// </summary>
    /// <typeparam name="TItem">The type of elements in the collection.</typeparam>
    public interface IExtendedList<TItem> : IExtendedCollection<TItem>, IList<TItem>, IList
    {
        /// <summary>
        /// Gets a range of elements in the collection.
        /// </summary>
        List<TItem> GetRange (int index, int count);

        /// <summary>
        /// Gets a range of elements in the collection.
        /// </summary>
        List<TItem> GetRange (IEnumerable<int> indices);

        /// <summary>
        /// Inserts the elements of the specified enumerable object into the collection at the specified index.
        /// </summary>
        void InsertRange (int index, IEnumerable items);

        /// <summary>
        /// Removes a range of elements from the collection.
        /// </summary>
        void RemoveRange (int index, int count);

        /// <summary>
        /// Removes a range of elements from the collection.
        /// </summary>
        void RemoveRange (IEnumerable<int> indices);

        /// <summary>
        /// Sorts the elements of the collection.
        /// </summary>
        void Sort();

        /// <summary>
        /// Sorts the elements of the collection using the specified comparer.
        /// </summary>
        void Sort (IComparer<TItem> comparer);

        /// <summary>
        /// Sorts a range of elements of the collection.
        /// </summary>
        void SortRange (int index, int count);

        /// <summary>
        /// Sorts a range of elements of the collection using the specified comparer.
        /// </summary>
        void SortRange (int index, int count, IComparer<TItem> comparer);

        /// <summary>
        /// Sorts a range of elements of the collection.
        /// </summary>
        void SortRange (IEnumerable<int> indices);

        /// <summary>
        /// Sorts a range of elements of the collection using the specified comparer.
        /// </summary>
        void SortRange (IEnumerable<int> indices, IComparer<TItem> comparer);

        /// <summary>
        /// Sorts a range of elements of the collection.
        /// </summary>
        void SortRange (IEnumerable items);

        /// <summary>
        /// Sorts a range of elements of the collection using the specified comparer.
        /// </summary>
        void SortRange (IEnumerable items, IComparer<TItem> comparer);

        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        /// <param name="item">When this method returns, contains the element at the specified index, if the index is
        /// in range; otherwise, the default value for the type of element.</param>
        /// <returns>Returns <c>true</c> if index is in range, otherwise <c>false</c>.</returns>
        bool TryGetItem (int index, out TItem item);
    }
}
