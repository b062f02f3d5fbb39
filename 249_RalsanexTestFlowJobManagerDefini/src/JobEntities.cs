using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Synchro entities of a job 
    /// </summary>
    /// <typeparam name="T">Type by which this need to be paramterized</typeparam>
    public class JobEntities<T> where T : ISynchroObject
    {
        /// <summary>
        /// Guards RawItems and DelayLoader. Most members take it, but RemoveDeletedFlagItems and
        /// GetDeletedItems read RawItems without it.
        /// </summary>
        protected internal readonly object EntityLock = new object();

        #region Constructor
        public JobEntities()
        {
            RawItems = new List<T>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Holds every item, including those flagged deleted; Items filters those out.
        /// </summary>
        protected List<T> RawItems { get; set; }

        /// <summary>
        /// Runs at most once; the first MasterItems read replaces RawItems with its result.
        /// </summary>
        protected Func<List<T>> DelayLoader { get; set; }

        #endregion


        #region Collection functions

        internal virtual List<T> MasterItems
        {
            get
            {
                lock (EntityLock)
                {
                    if (DelayLoader != null)
                    {
                        // Anything merged into RawItems before the first MasterItems read is
                        // discarded when the loader result replaces the list.
                        RawItems = DelayLoader();
                        DelayLoader = null;
                    }
                    return RawItems;
                }
            }
        }

        /// <summary>
        /// Gets items.
        /// </summary>
        public virtual List<T> Items
        {
            get
            {
                lock (EntityLock)
                {
                    // Returns a new list each time, so changes to it do not affect the store.
                    // Every T must implement ISynchroObjectInternal or the cast throws.
                    return MasterItems.Where(i => !((ISynchroObjectInternal)i).IsDeleted).ToList();
                }
            }
        }

        /// <summary>
        /// Merge in chunks
        /// </summary>
        /// <param name="items">List items to merge</param>
        /// <returns>Returns the entities that were merged</returns>
        public virtual List<T> Merge(List<T> items)
        {
            //if items is null/empty then return items
            if (items == null || !items.Any())
                return items;

            // Despite the name, this collects the items that were accepted, not rejected ones.
            var invalidItems = new List<T>();

            foreach (var item in items)
            {
                // Each item locks separately, so the batch is not atomic against other threads.
                if (Merge(item))
                    invalidItems.Add(item);
            }

            return invalidItems;
        }

        /// <summary>
        /// Merges items at job entity, taking the job creation date into account. An item implementing
        /// <code>IGeneralProperty</code> that is older than the job creation date always replaces the existing item.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="jobCreationDate"></param>
        /// <returns>Returns the entities that were merged</returns>
        public virtual List<T> Merge(List<T> items, DateTime jobCreationDate)
        {
            //if items is null/empty then return items
            if (items == null || !items.Any())
                return items;

            // Again collects accepted items. A null or empty input is returned unchanged instead
            // of a new list.
            var invalidItems = new List<T>();

            foreach (var item in items)
            {
                if (Merge(item, jobCreationDate))
                    invalidItems.Add(item);
            }

            return invalidItems;
        }

        /// <summary>
        /// Merge only one item
        /// </summary>
        /// <param name="item"></param>
        /// <returns>true if merge successful and false if item is invalid</returns>
        public virtual bool Merge(T item)
        {
            if (item == null)
                return false;

            lock (EntityLock)
            {
                // Identity is ObjectUniqueIdentifier; at most one entry per id is kept.
                // Delay-loaded items are not loaded first.
                var existingItem = RawItems.FirstOrDefault(t => t.ObjectUniqueIdentifier == item.ObjectUniqueIdentifier);
                if (existingItem != null)
                {
                    // Only a strictly newer timestamp replaces the entry; equal timestamps keep
                    // the existing one.
                    if (item.TimeStamp > existingItem.TimeStamp)
                    {
                        RawItems.Remove(existingItem);
                        RawItems.Add(item);
                        return true;
                    }
                }
                else
                {
                    RawItems.Add(item);
                    return true;
                }
                // An older or equal duplicate is dropped and false is returned.
                return false;
            }
        }


        public virtual bool Merge(T item, DateTime jobCreationDate)
        {
            if (item == null)
                return false;

            lock (EntityLock)
            {
                var existingItem = RawItems.FirstOrDefault(t => t.ObjectUniqueIdentifier == item.ObjectUniqueIdentifier);
                if (existingItem != null)
                {
                    // Items stamped before the job was created get special rules; newer items fall
                    // through to a plain timestamp compare.
                    if (item.TimeStamp < jobCreationDate)
                    {
                        // A pre-creation IGeneralProperty always wins, even over a newer existing
                        // entry.
                        if (item is IGeneralProperty)
                        {
                            RawItems.Remove(existingItem);
                            RawItems.Add(item);
                            return true;
                        }

                        // A pre-creation item replaces an existing one stamped after creation, so
                        // pre-creation values win over later local values.
                        if (existingItem.TimeStamp > jobCreationDate)
                        {
                            RawItems.Remove(existingItem);
                            RawItems.Add(item);
                            return true;
                        }

                        if (item.TimeStamp > existingItem.TimeStamp)
                        {
                            RawItems.Remove(existingItem);
                            RawItems.Add(item);
                            return true;
                        }
                    }

                    // Normal rule: a strictly newer timestamp wins.
                    if (item.TimeStamp > existingItem.TimeStamp)
                    {
                        RawItems.Remove(existingItem);
                        RawItems.Add(item);
                        return true;
                    }
                }
                else
                {
                    RawItems.Add(item);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Clears all the items in the collections.
        /// </summary>
        public virtual void Clear()
        {
            // The delay loader is left in place, so a later MasterItems read can fill the list
            // again.
            lock (EntityLock)
                RawItems.Clear();
        }

        /// <summary>
        /// Remove all items that are deleted on both device and server. The sync contract is, once the device announce the server about 
        /// delete items, the server validates and deletes them and also announce same to device, once the device receives device can
        /// safyl remove that items. This is a reclying or cleanup method used to remove all those deleted items. The first two sync transaction should 
        /// also call this method as part that next sync transaction can start with clean set on server and device
        /// </summary>
        public virtual void RemoveDeletedFlagItems()
        {
            // Drops only items both flagged deleted and in Valid state, meaning the deletion was
            // confirmed. Runs without EntityLock.
            RawItems.RemoveAll(i => ((ISynchroObjectInternal)i).IsDeleted && i.State == SyncObjectState.Synced);
        }


        /// <summary>
        /// Filters all new items.
        /// </summary>
        /// <returns>Items</returns>
        public virtual List<T> GetDirtyItems()
        {
            // Reading MasterItems triggers a pending delay load. Deleted items in New state are
            // included.
            return MasterItems.Where(i => i.State == SyncObjectState.Dirty).ToList();
        }

        /// <summary>
        /// Filters all deleted items alone.
        /// </summary>
        /// <returns>Items</returns>
        public virtual List<T> GetDeletedItems()
        {
            // Reads RawItems directly, so a pending delay load is not run first.
            return RawItems.Where(i => ((ISynchroObjectInternal)i).IsDeleted).ToList();
        }

        /// <summary>
        /// Creates a copy of Job Entities.
        /// </summary>
        public virtual JobEntities<T> Copy()
        {
            lock (EntityLock)
            {
                var newJobEntities = new JobEntities<T>();
                // Deleted items are left out of the copy. Every T must implement ICopy<T> or the
                // cast throws. The delay loader is not carried over.
                foreach (var item in Items)
                {
                    // The copies are merged one by one. Merge uses the same lock, which is
                    // re-entrant for this thread.
                    var copiedItem = ((ICopy<T>)(object)item).Copy();
                    newJobEntities.Merge(copiedItem);
                }
                return newJobEntities;
            }
        }

        public virtual bool Delete(List<T> items)
        {
            lock (EntityLock)
            {
                //just remove from raw items rather than setting Isdeleted as true
                if (RawItems.RemoveAll(items.Contains) == 0)
                    return false;

                return true;
            }
        }


        public virtual bool DeleteSyncEntities(List<T> items)
        {
            lock (EntityLock)
            {
                //just remove from raw items rather than setting Isdeleted as true
                if (RawItems.RemoveAll(items.Contains) == 0)
                    return false;

                return true;
            }
        }

        public virtual bool Delete(Predicate<T> match)
        {
            lock (EntityLock)
            {
                //just remove from raw items rather than setting Isdeleted as true
                if (RawItems.RemoveAll(match) == 0)
                    return false;

                return true;
            }
        }


        public IEnumerable<T> FindAll(Predicate<T> match)
        {
            lock (EntityLock)
            {
                // FindAll returns a new list, so callers can iterate it outside the lock.
                return RawItems.FindAll(match);
            }
        }

        public T Find(Guid id)
        {
            lock (EntityLock)
            {
                // Returns default(T) when no item matches; delay-loaded items are not searched
                // until loaded.
                return RawItems.FirstOrDefault(i => i.ObjectUniqueIdentifier == id);
            }
        }

        public T FirstOrDefault(Func<T, bool> match)
        {
            lock (EntityLock)
            {
                return RawItems.FirstOrDefault(match);
            }
        }

        public void RegisterDelayLoading(Func<List<T>> delayMethod)
        {
            lock (EntityLock)
            {
                // Replaces any pending loader; the call itself does not run it.
                DelayLoader = delayMethod;
            }
        }
        #endregion
    }
}
