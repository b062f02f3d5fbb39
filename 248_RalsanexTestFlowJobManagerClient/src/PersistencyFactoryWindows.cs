using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.Persistency;
using Ralsanex.TestFlow.PersistencyLocalDisk.SQLite;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// The desktop persistency factory: local jobs are kept in SQLite databases on disk.
    /// </summary>
    public class PersistencyFactoryWindows : PersistencyFactoryBase
    {
        public PersistencyFactoryWindows(IContainer container) : base(container)
        {
        }

        public override IPersistencyLocal CreateLocalPersistency(IUser currentLoginUser, ILocalPersistencyOptions localPersistencyOptions)
        {
            // Null options mean no local storage is wanted, and null is returned.
            if (localPersistencyOptions != null)
            {
                return new PersistencyLocal(localPersistencyOptions, new PersistencyJobEntityFactory(), new SQLiteFactory(), currentLoginUser);
            }

            return null;
        }
    }
}
