/*
 * Exposes write-only injection settings for one object and sends each change at once. Every
 * setter, and SetFrequencyOffset, gets a serialized command from a
 * DbOpConnInjectionBinaryFormatter and passes it to the database commander held by the
 * DbBaseInjectionCtrl base. No value is stored or read back, so repeating an assignment sends
 * another command.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Channel flow controller for DbOpConnInjection.
    /// </summary>
    public class DbOpConnInjectionCtrl :DbBaseInjectionCtrl, IDbOpConnInjectionCtrl
    {
        /// <summary>
        /// Local command factory.
        /// </summary>
        private readonly IDbOpConnInjectionCommand m_commandFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>Subject to dependency injection.</remarks>
        /// <param name="dbCommander">Reference to database commander.</param>
        /// <param name="dbObjectID">Optional ID for the event object.</param>
        public DbOpConnInjectionCtrl(Framework.Database.IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            // The factory gets a fresh PrimitiveBinaryFormatterFactory and the same dbObjectID
            // that was given to the base. Its constructor checks dbObjectID with
            // Guard.ThrowIfParamNull, so a null ID is rejected when the factory is built.
            m_commandFactory = new DbOpConnInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbOpConnInjectionCtrl implementation

        OpticalAlarmTypeRx IDbOpConnInjectionCtrl.AlarmType
        {
            set
            {
                Framework.Database.ISerializedCommand command = m_commandFactory.CreateAlarmTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        OpticalAlarmTypeRx IDbOpConnInjectionCtrl.AlarmBurstType
        {
            set
            {
                Framework.Database.ISerializedCommand command = m_commandFactory.CreateAlarmBurstTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        bool IDbOpConnInjectionCtrl.LaserStatus
        {
            set
            {
                Framework.Database.ISerializedCommand command = m_commandFactory.CreateLaserStatusCommand(value);
                // The LaserStatus and FrequencyOffsetStatus commands carry the literal operands
                // 202u and 203u that the factory sets.
                m_dbCommander.SendCommand(command);
            }
        }

        bool IDbOpConnInjectionCtrl.FrequencyOffsetStatus
        {
            set
            {
                Framework.Database.ISerializedCommand command = m_commandFactory.CreateFrequencyOffsetStatusCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        void IDbOpConnInjectionCtrl.SetFrequencyOffset(FrequencyOffsetUnit unit, double offset)
        {
            // Unit and offset are sent in one command, with the unit first.
            Framework.Database.ISerializedCommand command = m_commandFactory.CreateSetFrequencyOffsetCommand(unit, offset);
            m_dbCommander.SendCommand(command);
        }

        #endregion
    }
}
