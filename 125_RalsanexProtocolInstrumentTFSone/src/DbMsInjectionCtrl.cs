/*
 * Acts as a write-only control for a DbMsInjection. Each property setter turns its value into a
 * single-field command and sends it at once through the commander inherited from
 * DbBaseInjectionCtrl. No value is cached locally and the properties have no getters, so every
 * assignment sends a new command, even when the value repeats.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh {
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    public class DbMsInjectionCtrl : DbBaseInjectionCtrl, IDbMsInjectionCtrl {
        
        /// <summary>
        /// Built in the constructor around a new PrimitiveBinaryFormatterFactory and the same
        /// object ID passed to the base class, so every command targets this control's object.
        /// </summary>
        private readonly IDbMsInjectionCommand m_commandFactory;

        public DbMsInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID) {
            m_commandFactory = new DbMsInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbMsInjectionCtrl Members

        SdhMsLayerAlarmType IDbMsInjectionCtrl.AlarmType {
            set {
                ISerializedCommand command = m_commandFactory.CreateAlarmTypeCommand(value);
                // The command is sent synchronously from the setter, and any exception from
                // SendCommand propagates to the code that assigned the property.
                m_dbCommander.SendCommand(command);
            }
        }

        SdhMsLayerAlarmType IDbMsInjectionCtrl.AlarmBurstType {
            set {
                ISerializedCommand command = m_commandFactory.CreateAlarmBurstTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        SdhMsLayerErrorType IDbMsInjectionCtrl.ManualErrorType {
            set {
                ISerializedCommand command = m_commandFactory.CreateManualErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        SdhMsLayerErrorType IDbMsInjectionCtrl.AutomatedErrorType {
            set {
                ISerializedCommand command = m_commandFactory.CreateAutomatedErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        SdhMsLayerErrorType IDbMsInjectionCtrl.ErrorBurstType {
            set {
                ISerializedCommand command = m_commandFactory.CreateErrorBurstTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        #endregion
    }
}
