/*
 * Builds the local persistency store for job data, resolving the SQLite connection factory from
 * the container.
 */
using Ralsanex.TestFlow.Core.Repositories;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.Persistency;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public class PersistencyFactory : PersistencyFactoryBase
    {
        public PersistencyFactory(IContainer container) : base(container)
        {
        }

        public override IPersistencyLocal CreateLocalPersistency(ILocalPersistencyOptions localPersistencyOptions, string localPersistencyFolder)
        {
            // Null options mean no local persistency; the caller gets null.
            if (localPersistencyOptions != null)
            {
                ISQLiteFactory ConnFact = Container.Resolve<ISQLiteFactory>();

                return new PersistencyLocal(localPersistencyOptions, new PersistencyJobEntityFactory(), ConnFact, localPersistencyFolder);
            }

            return null;
        }
    }
}
