/*
 * A list that carries a fixed name and is built either empty or filled from the given items.
 */
using System.Collections.Generic;

namespace Ralsanex.Common.Mobile.Collections
{
    public class Group<T> : List<T>
    {
        public string Name { get; }

        public Group(string name)
        {
            Name = name;
        }

        public Group(string name, IEnumerable<T> items) : base(items)
        {
            Name = name;
        }
    }
}
