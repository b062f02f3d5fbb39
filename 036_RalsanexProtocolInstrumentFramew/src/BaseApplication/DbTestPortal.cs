/*
 * Holds the test template identifier as a string value. It also holds an operation slot for
 * resetting the current template to its factory default. Both are created in the constructor and
 * are reachable through concrete getters and through IDbTestPortal.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class DbTestPortal : DbObject, IDbTestPortal
    {
        private DbData<string> m_testTemplateID;
        /// <summary>
        /// Uses the same OperationState container as the test operations, so it has both a concrete
        /// and an interface view.
        /// </summary>
        private DbDataContainer<OperationState, IOperationState> m_resetCurrentTestTemplateToFactoryDefaultOperation;

        public DbTestPortal()
        {
            this.m_testTemplateID = new DbData<string>();
            this.m_resetCurrentTestTemplateToFactoryDefaultOperation = new DbDataContainer<OperationState, IOperationState>();
        }

        public DbData<string> TestTemplateID
        {
            get { return this.m_testTemplateID; }
        }

        public DbData<OperationState> ResetCurrentTestTemplateToFactoryDefaultOperation
        {
            get { return this.m_resetCurrentTestTemplateToFactoryDefaultOperation; }
        }

        IDbData<string> IDbTestPortal.TestTemplateID
        {
            get { return this.m_testTemplateID; }
        }

        /// <summary>
        /// Returns the same container as the concrete property.
        /// </summary>
        IDbData<IOperationState> IDbTestPortal.ResetCurrentTestTemplateToFactoryDefaultOperation
        {
            get { return this.m_resetCurrentTestTemplateToFactoryDefaultOperation; }
        }
    }
}
