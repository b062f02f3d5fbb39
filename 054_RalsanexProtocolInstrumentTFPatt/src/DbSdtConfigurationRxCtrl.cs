/*
 * Exposes the settings of one DbSdtConfigurationRx object as write-only properties. Each
 * assignment builds a single-field command through DbSdtConfigurationRxBinaryFormatter and sends
 * it at once through the IDbCommander.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class DbSdtConfigurationRxCtrl : ActivatableCtrlBase, IDbSdtConfigurationRxCtrl
    {
        /// <summary>
        /// Protected, so derived classes can send commands through the same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbSdtConfigurationRxCommand m_commandFactory;

        /// <summary>
        /// Neither argument is checked here. A null dbObjectID reaches the binary formatter's
        /// constructor, which guards it, but a null dbCommander only shows up when a setter runs.
        /// </summary>
        public DbSdtConfigurationRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            this.m_dbCommander = dbCommander;
            this.m_dbObjectID = dbObjectID;
            // The command builders of that formatter never use its primitive formatter factory;
            // they only need the object ID.
            this.m_commandFactory = new DbSdtConfigurationRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);            
        }
    
        public IDbObjectID ObjectID
        {
            get
            {
                return this.m_dbObjectID;
            }
        }

        /// <summary>
        /// Setters only: no value is kept, so there is nothing to read back, and every assignment
        /// sends a command even if the value is unchanged. Setting TestPeriod to 500 sends one
        /// command with field code 100 carrying 500.
        /// </summary>
        UInt32 IDbSdtConfigurationRxCtrl.TestPeriod
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateTestPeriodCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        UInt32 IDbSdtConfigurationRxCtrl.NoDefectTime
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateNoDefectTimeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        UInt32 IDbSdtConfigurationRxCtrl.NoTrafficTime
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateNoTrafficTimeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        SdtMeasurementMode IDbSdtConfigurationRxCtrl.MeasurementMode
        {
            set
            {
                // The enum is narrowed to a byte inside the command builder, not here.
                ISerializedCommand command = m_commandFactory.CreateMeasurementModeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        SdtLayerType IDbSdtConfigurationRxCtrl.Layer
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateLayerCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        SdtTriggerType IDbSdtConfigurationRxCtrl.Trigger
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateTriggerCommand(value);
                // The command goes out immediately; setting several properties sends one command
                // each, in assignment order.
                m_dbCommander.SendCommand(command);
            }
        }
    }
}
