/*
 * Browser type that gathers, for one test case, the database object IDs of its test-related
 * objects together with controller interfaces for some of them. The IDs only identify objects,
 * while the controllers expose commands and setters. Only some IDs have a controller here; the
 * logger, chronometer and statistic IDs have none.
 */
using ProtocolTestSetup = Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using ProtocolDb        = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
#warning 'ITATestCaseHandler' type exposes that inheritance hierarchy from 'IBrowser' can't be guaranteed

    public interface ITATestCaseHandler : ProtocolTestSetup.IBrowser
    {
        #region properties
        /// <summary>
        /// Each ID is a ProtocolDb.IDbObjectID; the property identifies an object and gives no
        /// access to its data.
        /// </summary>
        ProtocolDb.IDbObjectID          TestOperationID             { get; }
        ProtocolDb.IDbObjectID          TestActivationID            { get; }
        ProtocolDb.IDbObjectID          TestChronometerID           { get; }
        ProtocolDb.IDbObjectID          CentralizedErrorInjectionID { get; }
        ProtocolDb.IDbObjectID          GlobalAlarmErrorStatisticID { get; }
        ProtocolDb.IDbObjectID          TestLoggerID                { get; }
        ProtocolDb.IDbObjectID          TestLoggerDeltaID           { get; }
        ProtocolDb.IDbObjectID          ExpertModeInjectionID       { get; }
        ProtocolDb.IDbObjectID          ExpertModeStatisticID       { get; }

        ITestOperationCtrl              TestOperationCtrl           { get; }
        ITestActivationCtrl             TestActivationCtrl          { get; }

        /// <summary>
        /// These three controllers sit apart from the two above, and only
        /// PowerUpRestoreConfiguration among them has its ID listed after its controller.
        /// </summary>
        ICentralizedErrorInjectionCtrl  CentralizedErrorInjectionCtrl { get; }
        IDbExpertModeInjectionCtrl      ExpertModeInjectionCtrl     { get; }
        IDbPowerUpRestoreConfigurationCtrl PowerUpRestoreConfigurationCtrl { get; }
        ProtocolDb.IDbObjectID          PowerUpRestoreConfigurationID        { get; }
        ProtocolDb.IDbObjectID          PowerUpAndRestoreStatisticsID        { get; }
        #endregion properties
    }
}
