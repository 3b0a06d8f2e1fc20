// Part of the stand-in for the outside list-view library, written from how the samples call it.
// An immutable set that enumerates its elements in the order they were given.
using System.Collections;
using System.Collections.Generic;

namespace ComponentOwl.BetterListView.Collections
{
    public class ReadOnlySet<T> : IEnumerable<T>
    {
        private readonly HashSet<T> lookup = new HashSet<T>();
        private readonly List<T> order = new List<T>();

        public ReadOnlySet(IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }

            foreach (T item in items)
            {
                if (this.lookup.Add(item))
                {
                    this.order.Add(item);
                }
            }
        }

        public bool Contains(T item)
        {
            return this.lookup.Contains(item);
        }

        internal int Count
        {
            get { return this.order.Count; }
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
