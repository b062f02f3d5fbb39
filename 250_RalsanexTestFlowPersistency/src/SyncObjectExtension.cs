/*
 * Extension methods carry a sync state from one object onto its stored or in-memory counterpart.
 * When the source is a copy made for syncing, the state moves over only if both timestamps are
 * equal. A source that is not such a copy writes its state directly.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    public static class SyncObjectExtension
    {
        public static ISynchroObject UpdateSyncStateFromSyncCopy(this ISynchroObject targetSyncObject, ISynchroObject sourceSyncEntity)
        {
            if (targetSyncObject != null && (targetSyncObject.TimeStamp == sourceSyncEntity.TimeStamp && sourceSyncEntity.IsCopyForSync))
            {
                ((ISynchroObjectInternal)targetSyncObject).State = sourceSyncEntity.State;
            }
            return targetSyncObject;
        }
        public static void UpdatePersistencySyncStatus(this ISynchroObject synchroObject, Func<Guid, ISynchroObject> read, Action<Guid, byte> update)
        {
            // A later edit changes the stored timestamp, so on a mismatch that row's state stays
            // as it is.
            if (synchroObject.IsCopyForSync)
            {
                ISynchroObject targetSyncObject = read(synchroObject.ObjectUniqueIdentifier);
                if (targetSyncObject != null && targetSyncObject.TimeStamp == synchroObject.TimeStamp)
                {
                    update(synchroObject.ObjectUniqueIdentifier, synchroObject.State);
                }
            }
            else
            {
                update(synchroObject.ObjectUniqueIdentifier, synchroObject.State);
            }
        }
    }
}
