/*
 * Controller for test activation with three commands (reset statistics, start and stop) and
 * write-only properties for the delayed start and stop settings. It is both an IDbObjectController
 * and an IDbObjectProcessor, and none of its values can be read back through this interface.
 */
using System;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface ITestActivationCtrl : ProtocolDb.IDbObjectController,
                                           ProtocolDb.IDbObjectProcessor
    {
        #region methods
        void ResetStatistics();
        void StartTest();
        void StopTest();
        #endregion methods

        #region members
        Boolean   DelayedStartTimeEnable           { set; }
        Int64     DelayedStartTimeInUTCSeconds     { set; }
        Boolean   DelayedStartTimeArmEnable        { set; }

        Boolean   DelayedStopTimeEnable            { set; }
        Int64     DelayedStopTimeInUTCSeconds      { set; }

        Boolean   DelayedStopDurationEnable        { set; }
        UInt32    DelayedStopDurationInSeconds     { set; }
        #endregion members
    }
}
