/*
 * Wraps a COM IStorage and opens or creates its child storages and streams, all with the one
 * access mode given at construction. Dispose first disposes every wrapper in ChildStorage, then
 * commits the storage if the mode includes write access, and finally releases the COM object and
 * sets Storage to null. StreamCount, StorageCount and the existence check each walk the storage's
 * elements through a new enumerator, which is released in a finally block. The class itself never
 * adds to ChildStorage; whatever callers place there is disposed along with the parent.
 */
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;
using Ralsanex.Olm.StructuredStorage.ComTypes;

namespace Ralsanex.Olm.StructuredStorage
{
    class StorageOnIStorage : IDisposable
    {
        public IStorage Storage {get;private set;}
        /// <summary>
        /// Wrappers in this list are disposed and removed before the parent storage is committed
        /// and released.
        /// </summary>
        public List<StorageOnIStorage> ChildStorage {get;private set; }
        /// <summary>
        /// Passed to every open and create call on children, and checked in Dispose to decide
        /// whether to commit.
        /// </summary>
        public STGM SubMode_STGM {get;private set;}

        public StorageOnIStorage(IStorage storage,STGM subMmode)
        {
            SubMode_STGM = subMmode;
            Storage = storage;
            ChildStorage = new System.Collections.Generic.List<StorageOnIStorage>();
        }
        public IStorage OpenStorage(string storageName,bool createItIfNotFound)
        {
            // When createItIfNotFound is false, the open is tried directly, and a missing storage
            // surfaces as a failure from the COM call.
            if (createItIfNotFound)
            {
                // The check matches names only among storage elements, so a stream with the same
                // name does not count as existing.
                bool exist = IsStorageExist(storageName);
                if (exist)
                {
                    return this.Storage.OpenStorage(storageName, null, SubMode_STGM, IntPtr.Zero, 0);
                }
                else
                {
                    return this.Storage.CreateStorage(storageName, SubMode_STGM, 0, 0);
                }   
            }
            return this.Storage.OpenStorage(storageName, null, SubMode_STGM, IntPtr.Zero, 0);
        }
        public IStream CreateStream(string streamName)
        {
            return this.Storage.CreateStream(streamName, SubMode_STGM, 0, 0) ;
        }
        public IStream OpenStream(string streamName)
        {
            return this.Storage.OpenStream(streamName, IntPtr.Zero, SubMode_STGM, 0);
        }
        public void Dispose()
        {
            // Children are disposed first, so their commits and releases happen before the parent
            // commits.
            DisposeChilds();
            
            if (Storage!=null)
            {
                // Only modes with the READWRITE or WRITE bits are committed; other modes are
                // released without a commit.
                if ((SubMode_STGM&STGM.READWRITE)==STGM.READWRITE 
                    ||(SubMode_STGM&STGM.WRITE) == STGM.WRITE)
                {
                    Storage.Commit(STGC.DEFAULT);
                }
                // FinalReleaseComObject drops every runtime wrapper reference. Storage is then set
                // to null, so a second Dispose skips this block.
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(Storage);
                Storage = null;
            }
                     
        }
        public void DisposeChilds()
        {
            // Each child is disposed and the list is then cleared, so a later call does not
            // dispose the same children again.
            foreach (StorageOnIStorage v in ChildStorage)
            {
                v.Dispose();
            }
            ChildStorage.Clear();
        }
        public int StreamCount
        {
            get
            {
                int count = 0;
                IEnumSTATSTG enumSTATSTG = Storage.EnumElements(0, System.IntPtr.Zero, 0);
                try
                {
                    STATSTG[] statstg = new STATSTG[1];
                    int num;
                    // The loop runs while Next returns 0, meaning one element was delivered. Any
                    // other result ends the walk, so an empty storage gives 0.
                    while (enumSTATSTG.Next(1, statstg, out num) == 0)
                    {
                        if (statstg[0].type == STGTY.STREAM) count++; ;
                    }
                }
                finally
                {
                    // Released in finally, so the enumerator is freed even if Next throws.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(enumSTATSTG); 
                }
                return count;
            }
        }
        public int StorageCount
        {
            get
            {
                int count = 0;
                IEnumSTATSTG enumSTATSTG = Storage.EnumElements(0, System.IntPtr.Zero, 0);
                try
                {
                    STATSTG[] statstg = new STATSTG[1];
                    int num;
                    while (enumSTATSTG.Next(1, statstg, out num) == 0)
                    {
                        // Same walk as StreamCount, but it counts storage elements instead of
                        // streams.
                        if (statstg[0].type == STGTY.STORAGE) count++; ;
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(enumSTATSTG); 
                }
                return count;
            }

        }

        /// <summary>
        /// Check whether the names represents the storage is exist.
        /// </summary>
        /// <param name="storageName">Indicate the IStorage name which need to be checked.</param>
        /// <returns></returns>
        private bool IsStorageExist(string storageName)
        {
            IEnumSTATSTG enumSTATSTG = Storage.EnumElements(0, System.IntPtr.Zero, 0);
            try
            {
                STATSTG[] statstg = new STATSTG[1];
                int num;
                while (enumSTATSTG.Next(1, statstg, out num) == 0)
                {
                    if (statstg[0].type == STGTY.STORAGE )
                    {
                        // Ordinal case-insensitive comparison, so "Data" matches "DATA". The
                        // method returns on the first match, and the finally block still releases
                        // the enumerator.
                        if(string.Equals(statstg[0].pwcsName,storageName,StringComparison.OrdinalIgnoreCase))
                          return true;
                    } ;
                }
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(enumSTATSTG);
            }
            return false;
        }
    }
}
