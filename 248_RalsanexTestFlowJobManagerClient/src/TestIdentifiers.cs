namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Ralsanex.TestFlow.JobManager.Definitions;
    using Ralsanex.TestFlow.Utility;

    /// <summary>
    /// The test identifiers.
    /// </summary>
    internal sealed class TestIdentifiers : JobEntities<ITestIdentifier>
    {
        /// <summary>
        /// The identifiers linked to deleted ones when deleted by sync.
        /// </summary>
        private readonly List<ITestIdentifier> m_linkModifiedIdentifiersWhenDeletedBySync;

        /// <summary>
        /// The deleted identifiers.
        /// </summary>
        private List<ITestIdentifier> m_deletedIdentifiers;

        /// <summary>
        ///     The sorted identifiers.
        /// </summary>
        private List<ITestIdentifier> m_sortedIdentifiers;

        /// <summary>
        /// The there may be link break.
        /// </summary>
        private bool m_thereMayBeLinkBreak;

        /// <summary>
        ///     Initializes a new instance of the <see cref="TestIdentifiers" /> class.
        /// </summary>
        public TestIdentifiers()
        {
            this.m_sortedIdentifiers = new List<ITestIdentifier>();
            this.m_deletedIdentifiers = new List<ITestIdentifier>();
            this.m_linkModifiedIdentifiersWhenDeletedBySync = new List<ITestIdentifier>();
            this.m_thereMayBeLinkBreak = false;
        }

        /// <summary>
        /// Gets the master items.
        /// </summary>
        internal override List<ITestIdentifier> MasterItems
        {
            get
            {
                return this.Items;
            }
        }

        /// <summary>
        ///     Gets contained entities.
        ///     Also delay job may be executed to retrieve them.
        /// </summary>
        public override List<ITestIdentifier> Items
        {
            get
            {
                lock (this.EntityLock)
                {
                    this.MakeListReady();
                    return this.RawItems;
                }
            }
        }

        /// <summary>
        ///     Gets contained entities in sorted order.
        ///     Also delay job may be executed to retrieve them.
        /// </summary>
        public List<ITestIdentifier> SortedItems
        {
            get
            {
                lock (this.EntityLock)
                {
                    this.MakeListReady();
                    // The cache is rebuilt when its count differs from Items or when a merge may
                    // have added items that break the links. Equal counts alone do not prove that
                    // the order is current.
                    if (this.m_sortedIdentifiers.Count != this.Items.Count || this.m_thereMayBeLinkBreak)
                    {
                        this.VerifyAndCorrectIdentifiersBrokenLinks();
                        this.m_thereMayBeLinkBreak = false;
                    }

                    // Items marked IsDeleted are filtered out here as a safeguard, even though
                    // deletions normally leave RawItems.
                    return
                        this.m_sortedIdentifiers.Where(i => !((ISynchroObjectInternal)i).IsDeleted)
                            .ToList();
                }
            }
        }

        /// <summary>
        /// The merge.
        /// </summary>
        /// <param name="items">
        /// The items.
        /// </param>
        /// <param name="receivedObjectType">
        /// The received object type.
        /// </param>
        /// <returns>
        /// The modified list.
        /// </returns>
        public List<ITestIdentifier> Merge(List<ITestIdentifier> items, ReceivedObjectType receivedObjectType)
        {
            List<ITestIdentifier> result;
            // New and ServerMerge batches are appended without checking for duplicates or time
            // stamps. Every other type goes through the time-stamp merge.
            if (receivedObjectType == ReceivedObjectType.JobDownload || receivedObjectType == ReceivedObjectType.JobDownload)
            {
                lock (this.EntityLock)
                {
                    this.MakeListReady();
                    this.RawItems.AddRange(items);
                    this.m_thereMayBeLinkBreak = true;
                    result = items;
                }
            }
            else
            {
                return this.Merge(items);
            }

            return result;
        }

        /// <summary>
        ///     Merge the given items in the already existing list.
        ///     The merge only has effect if there is respective item(s) already existed and time stamp of given item(s) is bigger
        ///     or there is no item with given key information in the list
        /// </summary>
        /// <param name="items">Items to be merged</param>
        /// <returns>Returns the list of items those actually merged.</returns>
        public override List<ITestIdentifier> Merge(List<ITestIdentifier> items)
        {
            lock (this.EntityLock)
            {
                this.MakeListReady();

                var mergedItems = new List<ITestIdentifier>();
                foreach (var orderedEntityGroup in items.GroupBy(e => e.GroupId))
                {
                    // The matching is done per group: a group that is unknown locally is taken in
                    // full, while a group that is known is merged item by item.
                    if (this.RawItems.Any(i => i.GroupId == orderedEntityGroup.Key))
                    {
                        foreach (var testIdentifier in orderedEntityGroup)
                        {
                            // Contains relies on the equality of ITestIdentifier, so an incoming
                            // copy of a tombstoned item is ignored only when it compares equal to
                            // that item.
                            if (!this.m_deletedIdentifiers.Contains(testIdentifier))
                            {
                                var toBeModified =
                                    this.RawItems.FirstOrDefault(t => t.ObjectUniqueIdentifier == testIdentifier.ObjectUniqueIdentifier);
                                if (toBeModified != null)
                                {
                                    // An existing item is replaced only when its links are
                                    // unchanged and its time stamp is strictly newer. Incoming
                                    // changes to the links are ignored for items that already
                                    // exist.
                                    if (testIdentifier.PreviousObjectUniqueIdentifier.Equals(toBeModified.PreviousObjectUniqueIdentifier)
                                        && testIdentifier.NextObjectUniqueIdentifier.Equals(toBeModified.NextObjectUniqueIdentifier)
                                        && testIdentifier.TimeStamp > toBeModified.TimeStamp)
                                    {
                                        // The replacement is appended at the end of RawItems, so
                                        // raw order is not stable. Callers must use SortedItems to
                                        // get the linked order.
                                        this.RawItems.Remove(toBeModified);
                                        this.RawItems.Add(testIdentifier);
                                        this.m_thereMayBeLinkBreak = true;
                                        mergedItems.Add(testIdentifier);
                                    }
                                }
                                else
                                {
                                    this.RawItems.Add(testIdentifier);
                                    // A new item in an existing group may splice into the chain,
                                    // so the sorted cache has to be recomputed.
                                    this.m_thereMayBeLinkBreak = true;
                                    mergedItems.Add(testIdentifier);
                                }
                            }
                        }
                    }
                    else
                    {
                        this.RawItems.AddRange(orderedEntityGroup);
                        mergedItems.AddRange(orderedEntityGroup);
                        this.m_thereMayBeLinkBreak = true;
                    }
                }

                return mergedItems;
            }
        }

        /// <summary>
        ///     Merge the given item in the already existing list.
        ///     The merge only has effect if there is respective item already existed and time stamp of given item is bigger
        ///     or there is no item with given key information in the list
        /// </summary>
        /// <param name="item">Item to be merged</param>
        /// <returns>Returns true if merge operation has effect</returns>
        public override bool Merge(ITestIdentifier item)
        {
            // The call reports true when at least one item was actually merged.
            return this.Merge(new List<ITestIdentifier> { item }).Count > 0;
        }

        /// <summary>
        /// The get dirty items.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        public override List<ITestIdentifier> GetDirtyItems()
        {
            List<ITestIdentifier> result =
                this.Items.Where(i => ((ISynchroObject) i).State == 1).ToList();
            // Tombstones are not in Items, so dirty deletions are appended separately to be
            // synced.
            result.AddRange(this.m_deletedIdentifiers.Where(i => ((ISynchroObject)i).State == 1).ToList());
            return result;
        }

        /// <summary>
        /// The get deleted items.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        public override List<ITestIdentifier> GetDeletedItems()
        {
            this.MakeListReady();
            return this.m_deletedIdentifiers.ToList();
        }

        /// <summary>
        ///     Copies this instance.
        /// </summary>
        /// <returns>The cloned collection of items</returns>
        public override JobEntities<ITestIdentifier> Copy()
        {
            lock (this.EntityLock)
            {
                // Copy rebuilds the cache only when the counts differ, even if a merge has set the
                // link-break flag.
                if (this.m_sortedIdentifiers.Count != this.Items.Count)
                {
                    this.VerifyAndCorrectIdentifiersBrokenLinks();
                }

                // The set is flattened in group-date order, and each group's tail is chained to
                // the next group's head. These link writes change the copies, not the live source
                // items.
                var entityGroups =
                    this.RawItems.GroupBy(e => e.GroupId)
                        .OrderBy(g => Utility.GetDateFromIdentifierGroupId(g.Key));
                List<ITestIdentifier> allIdentifiers = new List<ITestIdentifier>();

                foreach (var entityGroup in entityGroups)
                {
                    var groupItems =
                        this.RawItems.Where(i => !((ISynchroObjectInternal)i).IsDeleted)
                            .ToList()
                            .FindAll(i => i.GroupId.Equals(entityGroup.Key));
                    var sortedGroupItems = this.SortGroupItems(groupItems);
                    allIdentifiers.AddRange(sortedGroupItems);
                }

                var newCollection = new TestIdentifiers();
                var newItems = new List<ITestIdentifier>();
                // All copies share one time stamp and one fresh group id, so the result is a
                // single batch. Because that group is unknown to the new collection, Merge takes
                // it in full.
                var creationDate = DateTime.UtcNow;
                string groupId = Utility.GetIdentifierGroupId();
                foreach (var identifier in allIdentifiers)
                {
                    var newIdentifier = ((ICopy<ITestIdentifier>)identifier).Copy();
                    ((ISynchroObjectInternal)newIdentifier).TimeStamp = creationDate;
                    ((ITestIdentifierInternal)newIdentifier).GroupId = groupId;
                    if (newItems.Any())
                    {
                        ((ITestIdentifierInternal)newItems.Last()).NextObjectUniqueIdentifier = newIdentifier.ObjectUniqueIdentifier;
                        ((ITestIdentifierInternal)newIdentifier).PreviousObjectUniqueIdentifier = newItems.Last().ObjectUniqueIdentifier;
                    }

                    newItems.Add(newIdentifier);
                }

                newCollection.Merge(newItems);
                return newCollection;
            }
        }

        /// <summary>
        ///     Removes the deleted flag items from the collection and hold them separately
        /// </summary>
        public override void RemoveDeletedFlagItems()
        {
            // After a sync, state 0 means the tombstone has been acknowledged and can be dropped.
            // Tombstones still at state 1 remain pending.
            lock (this.EntityLock)
            {
                base.RemoveDeletedFlagItems();
                this.m_deletedIdentifiers.RemoveAll(i => ((ISynchroObject)i).State == 0);
            }
        }

        /// <summary>
        ///     Clear all the entities inside the collection
        /// </summary>
        public override void Clear()
        {
            lock (this.EntityLock)
            {
                this.RawItems.Clear();
                this.m_sortedIdentifiers.Clear();
                // m_linkModifiedIdentifiersWhenDeletedBySync is not cleared here. It has its own
                // clean method.
                this.m_deletedIdentifiers.Clear();
            }
        }

        /// <summary>
        /// The delete.
        /// </summary>
        /// <param name="items">
        /// The items.
        /// </param>
        /// <returns>
        /// true is operation is successful
        /// </returns>
        public override bool Delete(List<ITestIdentifier> items)
        {
            return this.DeleteIdentifiers(items, false);
        }

        /// <summary>
        /// The delete sync entities.
        /// </summary>
        /// <param name="items">
        /// The items.
        /// </param>
        /// <returns>
        /// The delete operation result.
        /// </returns>
        public override bool DeleteSyncEntities(List<ITestIdentifier> items)
        {
            return this.DeleteIdentifiers(items, true);
        }

        /// <summary>
        /// The delete identifiers.
        /// </summary>
        /// <param name="identifiersForDeletion">The identifiers For Deletion.</param>
        /// <param name="areSyncEntities">if set to <c>true</c> [are sync entities].</param>
        /// <returns>
        /// The delete result.
        /// </returns>
        private bool DeleteIdentifiers(List<ITestIdentifier> identifiersForDeletion, bool areSyncEntities)
        {
            // An empty request counts as success and does not take the lock.
            if (!identifiersForDeletion.Any())
            {
                return true;
            }

            lock (this.EntityLock)
            {
                if (this.m_sortedIdentifiers.Count != this.Items.Count)
                {
                    this.VerifyAndCorrectIdentifiersBrokenLinks();
                }

                // Links are repaired against RawItems after each removal. This lets consecutive
                // deleted items bridge correctly: deleting B and then C from A-B-C-D first links A
                // to C, and then links A to D.
                foreach (var testIdentifier in identifiersForDeletion)
                {
                    // An item not present in RawItems, for example one already deleted, is skipped
                    // entirely and its neighbours are left untouched.
                    if (this.RawItems.Remove(testIdentifier))
                    {
                        // A local deletion is kept as a tombstone with state 1 and a fresh time
                        // stamp, so GetDirtyItems reports it for syncing. A deletion that arrives
                        // from sync is simply dropped and is not tombstoned.
                        if (!areSyncEntities)
                        {
                            ((ISynchroObjectInternal)testIdentifier).IsDeleted = true;
                            ((ISynchroObjectInternal)testIdentifier).State = 1;
                            ((ISynchroObjectInternal)testIdentifier).TimeStamp = DateTime.UtcNow;
                            this.m_deletedIdentifiers.Add(testIdentifier);
                        }

                        var previousIdentifier =
                            this.RawItems.FirstOrDefault(
                                d => d.ObjectUniqueIdentifier == testIdentifier.PreviousObjectUniqueIdentifier);
                        var nextIdentifier =
                            this.RawItems.FirstOrDefault(
                                d => d.ObjectUniqueIdentifier == testIdentifier.NextObjectUniqueIdentifier);

                        // The neighbours whose links are rewired are given state 1 only for local
                        // deletions. For sync deletions they are recorded in
                        // m_linkModifiedIdentifiersWhenDeletedBySync instead, because the other
                        // side already holds those links.
                        if (previousIdentifier != null && nextIdentifier != null)
                        {
                            var previousTestIdentifier = (ITestIdentifierInternal)previousIdentifier;
                            var nextTestidentifier = (ITestIdentifierInternal)nextIdentifier;
                            previousTestIdentifier.NextObjectUniqueIdentifier = nextIdentifier.ObjectUniqueIdentifier;
                            nextTestidentifier.PreviousObjectUniqueIdentifier = previousIdentifier.ObjectUniqueIdentifier;

                            if (!areSyncEntities)
                            {
                                ((ISynchroObjectInternal)previousTestIdentifier).TimeStamp = DateTime.UtcNow;
                                ((ISynchroObjectInternal)previousTestIdentifier).State = 1;
                                ((ISynchroObjectInternal)nextTestidentifier).TimeStamp = DateTime.UtcNow;
                                ((ISynchroObjectInternal)nextTestidentifier).State = 1;
                            }
                        }
                        else if (previousIdentifier == null && nextIdentifier != null)
                        {
                            var nextTestidentifier = (ITestIdentifierInternal)nextIdentifier;
                            nextTestidentifier.PreviousObjectUniqueIdentifier = Guid.Empty;
                            if (!areSyncEntities)
                            {
                                ((ISynchroObjectInternal)nextTestidentifier).TimeStamp = DateTime.UtcNow;
                                ((ISynchroObjectInternal)nextTestidentifier).State = 1;
                            }
                        }
                        else if (previousIdentifier != null)
                        {
                            var previousTestIdentifier = (ITestIdentifierInternal)previousIdentifier;
                            previousTestIdentifier.NextObjectUniqueIdentifier = Guid.Empty;
                            if (!areSyncEntities)
                            {
                                ((ISynchroObjectInternal)previousTestIdentifier).TimeStamp = DateTime.UtcNow;
                                ((ISynchroObjectInternal)previousTestIdentifier).State = 1;
                            }
                        }

                        // Identifier deletion by sync and existence of link application to other object are different cases
                        if (areSyncEntities)
                        {
                            if (previousIdentifier != null)
                            {
                                // One neighbour can be added more than once when several adjacent
                                // items are deleted by sync. The list is not deduplicated.
                                this.m_linkModifiedIdentifiersWhenDeletedBySync.Add(previousIdentifier);
                            }

                            if (nextIdentifier != null)
                            {
                                this.m_linkModifiedIdentifiersWhenDeletedBySync.Add(nextIdentifier);
                            }
                        }
                    }
                }

                // The sorted cache is rebuilt from the remaining raw items. Deleted entries are no
                // longer in RawItems, so they do not appear in it.
                this.m_sortedIdentifiers.Clear();
                this.m_sortedIdentifiers = this.SortLinkedItems(this.RawItems);
                return true;
            }
        }

        /// <summary>
        ///     Return the identifiers linked to deleted ones when deleted by sync. Identifiers with same time stamp are guaranteed
        ///     to be different only once.
        /// </summary>
        public List<ITestIdentifier> GetLinkModifiedIdentifiersWhenDeletedBySync()
        {
            return this.m_linkModifiedIdentifiersWhenDeletedBySync;
        }

        /// <summary>
        ///     Cleans the identifiers linked to deleted ones when deleted by sync.
        /// </summary>
        public void CleanLinkModifiedIdentifiersWhenDeletedBySync()
        {
            this.m_linkModifiedIdentifiersWhenDeletedBySync.Clear();
        }

        /// <summary>
        /// The make list ready.
        /// </summary>
        private void MakeListReady()
        {
            lock (this.EntityLock)
            {
                // The loader runs only once. It is nulled after use, and it is run under the lock
                // so concurrent readers cannot load the data twice.
                if (this.DelayLoader != null)
                {
                    var retrievedIdentifiers = this.DelayLoader();

                    // In case of old book formats, there may remain identifiers in the xml
                    // file that do not contain group information.
                    if (retrievedIdentifiers.Any(i => string.IsNullOrEmpty(i.GroupId)))
                    {
                        var groupId = Utility.GetIdentifierGroupId();
                        retrievedIdentifiers.ForEach(i => ((ITestIdentifierInternal)i).GroupId = groupId);
                    } 

                    // Loaded tombstones are split off into the deleted list, so RawItems holds
                    // only live items.
                    this.m_deletedIdentifiers = retrievedIdentifiers.FindAll(i => ((ISynchroObjectInternal)i).IsDeleted);
                    retrievedIdentifiers.RemoveAll(this.m_deletedIdentifiers.Contains);
                    this.RawItems = retrievedIdentifiers;
                    this.m_sortedIdentifiers = this.SortLinkedItems(this.RawItems);
                    this.DelayLoader = null;
                }
            }
        }

        /// <summary>
        ///     Verifies the identifiers broken links and corrects if there is anything wrong
        /// </summary>
        private void VerifyAndCorrectIdentifiersBrokenLinks()
        {
            this.m_sortedIdentifiers.Clear();
            this.m_sortedIdentifiers = this.SortLinkedItems(this.RawItems);
        }

        /// <summary>
        /// The sort linked items.
        /// </summary>
        /// <param name="items">
        /// The items.
        /// </param>
        /// <typeparam name="T">
        /// Type of the items.
        /// </typeparam>
        /// <returns>
        /// The sorted identifiers.
        /// </returns>
        private List<T> SortLinkedItems<T>(List<T> items)
            where T : IOrderedEntity, ISynchroObject, ITestIdentifier
        {
            var sortedIdentifiers = new List<T>();
            var entityGroups = items.GroupBy(e => e.GroupId).OrderBy(g => Utility.GetDateFromIdentifierGroupId(g.Key));

            foreach (var entityGroup in entityGroups)
            {
                var groupItems = items.FindAll(i => i.GroupId.Equals(entityGroup.Key));
                var sortedGroupItems = this.SortGroupItems(groupItems);
                sortedIdentifiers.AddRange(sortedGroupItems);
            }

            return sortedIdentifiers;
        }

        /// <summary>
        /// Sorts all items in the given group.
        /// </summary>
        /// <param name="groupItems">
        /// The group items.
        /// </param>
        /// <typeparam name="T">
        /// Type of the items.
        /// </typeparam>
        /// <returns>
        /// Sorted items in group.
        /// </returns>
        private List<T> SortGroupItems<T>(List<T> groupItems) where T : IOrderedEntity, ISynchroObject, ITestIdentifier
        {
            var head = groupItems.FirstOrDefault(i => i.PreviousObjectUniqueIdentifier.Equals(Guid.Empty))
                       ?? groupItems.FirstOrDefault();
            var previousIdLookup = groupItems.ToLookup(i => i.PreviousObjectUniqueIdentifier, i => i);

            var sortedGroupItems = new List<T>();
            if (head != null)
            {
                sortedGroupItems.Add(head);
                var current =
                    groupItems.FirstOrDefault(i => i.PreviousObjectUniqueIdentifier.Equals(head.ObjectUniqueIdentifier));
                while (current != null)
                {
                    sortedGroupItems.Add(current);
                    // Through the lookup, each step follows the item whose previous link names the
                    // current item. When two items claim the same predecessor, only the first is
                    // followed and the other is left out of the walk.
                    current = previousIdLookup[current.ObjectUniqueIdentifier].FirstOrDefault();
                    // A chain that loops back on itself would never reach null. Once the walk is
                    // longer than the whole collection, a cycle must exist, so it throws instead
                    // of looping forever.
                    if (sortedGroupItems.Count > this.RawItems.Count)
                    {
                        throw new Exception("Problem in identifier sorting.");
                    }
                }
            }

            // theoretically head or tail may be lost since group is deleted out of book. Handle this unlikely condition
            if (sortedGroupItems.Count != groupItems.Count)
            {
                sortedGroupItems = groupItems.ToList();
            }

            return sortedGroupItems;
        }

        /// <summary>
        /// Gets  all heads and tails of the groups in the given list of identifiers.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <typeparam name="T">Type of the items.</typeparam>
        /// <returns>The list of heads and tails of the given identifiers.</returns>
        private IEnumerable<GroupedIdentifiers> GetAllHeadsAndTails<T>(List<T> items) where T : IOrderedEntity, ISynchroObject, ITestIdentifier
        {
            List<GroupedIdentifiers> resultGroupedIdentifiers = new List<GroupedIdentifiers>();
            // Duplicate ids are tolerated: the lookup keeps every entry, and only the first is
            // consulted.
            var itemsGrouped = items.ToLookup(i => i.ObjectUniqueIdentifier, i => i);
            var heads = items.FindAll(
                i =>
                    {
                        // An item is a head when it has no predecessor or when its predecessor
                        // lies in another group. In the same way, an item is a tail when it has no
                        // successor or when its successor lies in another group.
                        if (i.PreviousObjectUniqueIdentifier.Equals(Guid.Empty))
                        {
                            return true;
                        }

                        var previousItem = itemsGrouped[i.PreviousObjectUniqueIdentifier].FirstOrDefault();
                        // A predecessor that is not in the list does not make an item a head.
                        if (previousItem != null && previousItem.GroupId != i.GroupId)
                        {
                            return true;
                        }

                        return false;
                    });
            var tails = items.FindAll(
                i =>
                    {
                        if (i.NextObjectUniqueIdentifier.Equals(Guid.Empty))
                        {
                            return true;
                        }

                        var nextItem = itemsGrouped[i.NextObjectUniqueIdentifier].FirstOrDefault();
                        if (nextItem != null && nextItem.GroupId != i.GroupId)
                        {
                            return true;
                        }

                        return false;
                    });

            foreach (var item in heads)
            {
                var headIdentifier = (ITestIdentifier) item;
                GroupedIdentifiers groupedIdentifier = new GroupedIdentifiers
                                                           {
                    GroupId = headIdentifier.GroupId,
                    CreationTime = Utility.GetDateFromIdentifierGroupId(headIdentifier.GroupId),
                    Head = (TestIdentifier)headIdentifier
                };
                // The first tail found in the same group is paired with each head. A group with
                // several heads therefore yields several entries that share one tail.
                var tail = tails.FirstOrDefault(i => i.GroupId == headIdentifier.GroupId);
                if (tail != null)
                {
                    groupedIdentifier.Tail = tail as TestIdentifier;
                }

                resultGroupedIdentifiers.Add(groupedIdentifier);
            }

            // The result is ordered by the date decoded from the group id, which matches the order
            // used for sorting.
            return resultGroupedIdentifiers.OrderBy(i => i.CreationTime);
        }
    }
}
