/*
 * Lets callers change the injection settings of an electrical connector by assigning write-only
 * properties or calling SetFrequencyOffset. Each member asks the injection formatter for a
 * serialized command and sends it at once through the commander held by the base class. Nothing is
 * stored here, so values cannot be read back, and every assignment sends one command even if the
 * value is unchanged.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbElecConnInjectionCtrl : DbBaseInjectionCtrl, IDbElecConnInjectionCtrl
    {
        private readonly IDbElecConnInjectionCommand m_commandFactory;

        public DbElecConnInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            // The command builder gets its own primitive formatter factory and the same object ID
            // passed to the base, so commands target the object this controller was created for.
            m_commandFactory = new DbElecConnInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(),
                dbObjectID);
        }

        /// <summary>
        /// Only setters are exposed, through the interface; assigning the property builds and sends
        /// its command immediately.
        /// </summary>
        ElectricalAlarmTypeTx IDbElecConnInjectionCtrl.AlarmType
        {
            /// <summary>
            /// Set the alarm type
            /// </summary>
            set
            {
                ISerializedCommand command = m_commandFactory.CreateAlarmTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        /// <summary>
        /// Uses the same enum as AlarmType but asks the builder for a separate burst command.
        /// </summary>
        ElectricalAlarmTypeTx IDbElecConnInjectionCtrl.AlarmBurstType
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateAlarmBurstTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        ElectricalErrorTypeTx IDbElecConnInjectionCtrl.ManualErrorType
        {
            /// <summary>
            /// Set the manual error type
            /// </summary>
            set
            {
                ISerializedCommand command = m_commandFactory.CreateManualErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        ElectricalErrorTypeTx IDbElecConnInjectionCtrl.AutomatedErrorType
        {
            /// <summary>
            /// Set the automated error type
            /// </summary>
            set
            {
                ISerializedCommand command = m_commandFactory.CreateAutomatedErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        /// <summary>
        /// Shares ElectricalErrorTypeTx with the manual and automated error types, yet each sends
        /// its own distinct command.
        /// </summary>
        ElectricalErrorTypeTx IDbElecConnInjectionCtrl.ErrorBurstType
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateErrorBurstTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        /// <summary>
        /// The status command carries only the flag; the offset value itself is sent separately by
        /// SetFrequencyOffset.
        /// </summary>
        bool IDbElecConnInjectionCtrl.FrequencyOffsetStatus
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateFrequencyOffsetStatusCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// Unit and offset travel in a single command, so the value is never sent without the unit
        /// it is expressed in.
        /// </summary>
        void IDbElecConnInjectionCtrl.SetFrequencyOffset(FrequencyOffsetUnit unit, double offset)
        {
            ISerializedCommand command = m_commandFactory.CreateSetFrequencyOffsetCommand(unit, offset);
            m_dbCommander.SendCommand(command);
        }
    }
}
