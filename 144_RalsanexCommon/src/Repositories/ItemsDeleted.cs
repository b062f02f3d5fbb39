/*
 * Deletion message; All is set when a whole store was cleared.
 */
using System.Collections.Generic;

namespace Ralsanex.Common.Repositories
{
    public class ItemsDeleted<T> : RepositoryEvent<T>
    {
        public bool All { get; set; }
        public IEnumerable<T> Items { get; set; }
    }
}
