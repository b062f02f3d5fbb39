using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Controller for DbOpticLaneLaserInjectionTx
    /// </summary>
    public class DbOpticLaneLaserInjectionTxCtrl : DbBaseInjectionCtrl, IDbOpticLaneLaserInjectionTxCtrl
    {
        /// <summary>
        /// The command factory is the binary formatter, built with a new
        /// PrimitiveBinaryFormatterFactory and the same object ID as the controller.
        /// </summary>
        private readonly IDbOpticLaneLaserInjectionTxCommand m_commandFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dbCommander">The database commander to use for this controller to send its instructions.</param>
        /// <param name="dbObjectID">The Database Object ID of the object to control.</param>
        public DbOpticLaneLaserInjectionTxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            m_commandFactory = new DbOpticLaneLaserInjectionTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbOpticLaneLaserInjectionTxCtrl
        /// <inheritdoc />
        bool IDbOpticLaneLaserInjectionTxCtrl.LaserStatus
        {
            // The property has a setter only: every assignment sends one command and keeps no
            // local copy, so assigning the same value twice sends it twice.
            set
            {
                ISerializedCommand command = m_commandFactory.CreateLaserStatusCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        #endregion
    }
}
