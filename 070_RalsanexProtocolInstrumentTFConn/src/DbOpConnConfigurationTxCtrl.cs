/*
 * Turns writes to the transmit-side connection configuration into commands. Each setter, and
 * SetFrequencyOffset, asks a binary command factory for a serialized command that carries the new
 * value. The command goes straight to the database commander inherited from the base controller.
 * Nothing is cached or read back, so the properties are write-only and setting the same value
 * twice sends two commands. The factory is built once per controller with the controller's object
 * ID, so every command it makes is addressed to that object.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Channel flow controller for DbOpConnConfigurationTx.
    /// </summary>
    public class DbOpConnConfigurationTxCtrl : DbOpConnConfigurationCoupledCtrl, IDbOpConnConfigurationTxCtrl
    {
        /// <summary>
        /// Local command factory.
        /// </summary>
        private readonly IDbOpConnConfigurationTxCommand m_commandFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>Subject to dependency injection.</remarks>
        /// <param name="dbCommander">Reference to database commander.</param>
        /// <param name="dbObjectID">Optional ID for the event object.</param>
        public DbOpConnConfigurationTxCtrl(Framework.Database.IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            // The command factory is built here rather than injected. It gets a new primitive
            // binary formatter factory and the same dbObjectID that was passed to the base
            // constructor, so the commands and the base controller refer to the same object.
            m_commandFactory = new DbOpConnConfigurationTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbOpConnConfigurationTxCtrl implementation

        OpticalTransceiverMode IDbOpConnConfigurationTxCtrl.TransceiverMode
        {
            set
            {
                Framework.Database.ISerializedCommand command = m_commandFactory.CreateTransceiverModeCommand(value);
                // Sending happens inside the setter, so any exception from SendCommand reaches the
                // caller at the point of assignment.
                m_dbCommander.SendCommand(command);
            }
        }

        bool IDbOpConnConfigurationTxCtrl.LaserStatus
        {
            set
            {
                Framework.Database.ISerializedCommand command = m_commandFactory.CreateLaserStatusCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        bool IDbOpConnConfigurationTxCtrl.WisStatus
        {
            set
            {
                Framework.Database.ISerializedCommand command = m_commandFactory.CreateWisStatusCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        double IDbOpConnConfigurationTxCtrl.LaserWavelength
        {
            set
            {
                Framework.Database.ISerializedCommand command = m_commandFactory.CreateLaserWavelengthCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        bool IDbOpConnConfigurationTxCtrl.InvertedPolarityStatus
        {
            set
            {
                Framework.Database.ISerializedCommand command = m_commandFactory.CreateInvertedPolarityStatusCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        void IDbOpConnConfigurationTxCtrl.SetFrequencyOffset(FrequencyOffsetUnit unit, double offset)
        {
            // Unit and offset travel in one command, so an offset is never sent apart from the
            // unit it is measured in.
            Framework.Database.ISerializedCommand command = m_commandFactory.CreateSetFrequencyOffsetCommand(unit, offset);
            m_dbCommander.SendCommand(command);
        }

        #endregion
    }
}
