// Stand-in for IBICollection of Sage 100 Objets Métier (Objets100cLib): the collections the factories' List returns
using System.Collections;
using System.Collections.Generic;

namespace Objets100cLib
{
    /// <summary>
    /// A read-only snapshot of the objects of a factory. Like the COM collections of Sage, the
    /// indexer starts at 1.
    /// </summary>
    public class IBICollection : IEnumerable
    {
        private readonly List<object> items;

        internal IBICollection(IEnumerable<object> items)
        {
            this.items = new List<object>(items);
        }

        public object this[int index]
        {
            get { return items[index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
