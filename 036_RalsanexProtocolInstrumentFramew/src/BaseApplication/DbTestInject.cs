/*
 * Holds the test-control values. There are four operation slots (reset history, reset statistics,
 * start test and stop test), a running flag and the selected test tool. Every member is created in
 * the constructor. Each is exposed both concretely and through IDbTestInject, and both views
 * return the same field.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class DbTestInject : DbObject, IDbTestInject
    {
        /// <summary>
        /// Each operation is an OperationState kept in a DbDataContainer. It can be read as
        /// DbData&lt;OperationState&gt; or, through the interface, as
        /// IDbData&lt;IOperationState&gt;.
        /// </summary>
        private DbDataContainer<OperationState, IOperationState> m_resetHistoryOperation;
        private DbDataContainer<OperationState, IOperationState> m_resetStatisticsOperation;
        private DbDataContainer<OperationState, IOperationState> m_startTestOperation;
        private DbDataContainer<OperationState, IOperationState> m_stopTestOperation;
        /// <summary>
        /// A plain bool kept apart from the start and stop operation states. Nothing here updates
        /// it when those operations change.
        /// </summary>
        private DbData<bool> m_runningStatus;
        /// <summary>
        /// Holds the DatacomTestToolSelection value as an ordinary DbData.
        /// </summary>
        private DbData<DatacomTestToolSelection> m_toolSelection;

        /// <summary>
        /// Creates all six holders, so none of the getters below can return null.
        /// </summary>
        public DbTestInject()
        {
            this.m_resetHistoryOperation = new DbDataContainer<OperationState, IOperationState>();
            this.m_resetStatisticsOperation = new DbDataContainer<OperationState, IOperationState>();
            this.m_startTestOperation = new DbDataContainer<OperationState, IOperationState>();
            this.m_stopTestOperation = new DbDataContainer<OperationState, IOperationState>();
            this.m_runningStatus = new DbData<bool>();
            this.m_toolSelection = new DbData<DatacomTestToolSelection>();
        }

        public DbData<OperationState> ResetHistoryOperation
        {
            get { return this.m_resetHistoryOperation; }
        }

        public DbData<OperationState> ResetStatisticsOperation
        {
            get { return this.m_resetStatisticsOperation; }
        }

        public DbData<OperationState> StartTestOperation
        {
            get { return this.m_startTestOperation; }
        }

        public DbData<OperationState> StopTestOperation
        {
            get { return this.m_stopTestOperation; }
        }

        public DbData<bool> RunningStatus
        {
            get { return this.m_runningStatus; }
        }

        public DbData<DatacomTestToolSelection> ToolSelection
        {
            get { return this.m_toolSelection; }
        }

        /// <summary>
        /// Returns the same container as the concrete ResetHistoryOperation, viewed through
        /// IOperationState.
        /// </summary>
        IDbData<IOperationState> IDbTestInject.ResetHistoryOperation
        {
            get { return this.m_resetHistoryOperation; }
        }

        IDbData<IOperationState> IDbTestInject.ResetStatisticsOperation
        {
            get { return this.m_resetStatisticsOperation; }
        }

        IDbData<IOperationState> IDbTestInject.StartTestOperation
        {
            get { return this.m_startTestOperation; }
        }

        IDbData<IOperationState> IDbTestInject.StopTestOperation
        {
            get { return this.m_stopTestOperation; }
        }

        IDbData<bool> IDbTestInject.RunningStatus
        {
            get { return this.m_runningStatus; }
        }

        IDbData<DatacomTestToolSelection> IDbTestInject.ToolSelection
        {
            get { return this.m_toolSelection; }
        }
    }
}
