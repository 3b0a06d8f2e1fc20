// Part of the stand-in for the outside list-view library, written from how the samples call it.
// A mutable set that enumerates its elements in the order they were added.
using System.Collections;
using System.Collections.Generic;

namespace ComponentOwl.BetterListView.Collections
{
    public class Set<T> : IEnumerable<T>
    {
        private readonly HashSet<T> lookup = new HashSet<T>();
        private readonly List<T> order = new List<T>();

        public Set()
        {
        }

        /// <summary>
        /// Adds an element; an element already present is left where it is.
        /// </summary>
        public void Add(T item)
        {
            if (this.lookup.Add(item))
            {
                this.order.Add(item);
            }
        }

        public void Remove(T item)
        {
            if (this.lookup.Remove(item))
            {
                this.order.Remove(item);
            }
        }

        public bool Contains(T item)
        {
            return this.lookup.Contains(item);
        }

        /// <summary>
        /// A read-only copy of the current elements.
        /// </summary>
        public ReadOnlySet<T> AsReadOnly()
        {
            return new ReadOnlySet<T>(this.order);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.order.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
