/*
 * Message listing the models a repository has just saved.
 */
using System.Collections.Generic;

namespace Ralsanex.Common.Repositories
{
    public class ItemsSaved<T> : RepositoryEvent<T>
    {
        public IEnumerable<T> Items { get; set; }
    }
}
