// The one base of the DevExpress stand-ins' collections that the designers fill with
// AddRange(new T[] { ... }): adds the items in order, each through the collection's own InsertItem.
using System.Collections.ObjectModel;

namespace Stubs
{
    public class RangeCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }
}
