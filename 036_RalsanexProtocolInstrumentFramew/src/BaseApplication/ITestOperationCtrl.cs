/*
 * Controller for test operation. SaveTest returns the test as a byte array and LoadTest takes a
 * byte array, snapshots are addressed by a string name, and the clock mode is write-only.
 */
using System;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface ITestOperationCtrl : ProtocolDb.IDbObjectController,
                                          ProtocolDb.IDbObjectProcessor
    {
        #region methods
        byte[] SaveTest();

        void LoadTest(byte[] valueToLoad);

        void TakeSnapshotOfCurrentTest(String snapshotName);
        /// <summary>
        /// Unlike the other snapshot methods, this one returns a Boolean result.
        /// </summary>
        Boolean TryRestoreSnapshotInCurrentTest(String snapshotName);

        /// <summary>
        /// NonProxiedAttribute marks only the two delete methods; no other member carries it.
        /// </summary>
        [ProtocolDb.NonProxiedAttribute]
        void DeleteSnapshotFromCurrentTest(String snapshotName);

        [ProtocolDb.NonProxiedAttribute]
        void DeleteAllUserSnapshots();

        #endregion methods

        #region members
        TestClockMode                                       ClockMode             { set; }
        #endregion members
    }
}
