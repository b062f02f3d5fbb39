/*
 * Exposes the three writable pre-emphasis settings as write-only properties. Each assignment
 * builds one binary command through a private command factory and sends it at once through the
 * commander. No value is kept locally, so none can be read back.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;


namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbAuiLaneControllerPreEmphasisConfigurationRxCtrl : ActivatableCtrlBase, IDbAuiLaneControllerPreEmphasisConfigurationRxCtrl
    {
        /// <summary>
        /// The commander that carries out every write; it is not checked for null here, so a null
        /// one fails on the first assignment.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;

        private readonly IDbAuiLaneControllerPreEmphasisConfigurationRxCommand m_commandFactory;

        public DbAuiLaneControllerPreEmphasisConfigurationRxCtrl(Framework.Database.IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
			// The class builds its own binary formatter with a fresh primitive factory and uses it
			// only to create commands.
			m_commandFactory = new DbAuiLaneControllerPreEmphasisConfigurationRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

		public DatabaseTypes.IDbObjectID ObjectID { get { return m_dbObjectID; } }

		#region Write properties
		/// <summary>
		/// The properties are explicit interface members, so they can be set only through
		/// IDbAuiLaneControllerPreEmphasisConfigurationRxCtrl; each set sends exactly one command.
		/// </summary>
		System.Boolean IDbAuiLaneControllerPreEmphasisConfigurationRxCtrl.ApplyPreEmphasisToAllStatus
		{
			set
			{
			    ISerializedCommand command = m_commandFactory.CreateApplyPreEmphasisToAllStatusCommand(value);
			    m_dbCommander.SendCommand(command);
			}
		}

		System.UInt32 IDbAuiLaneControllerPreEmphasisConfigurationRxCtrl.EqualizerControl
		{
			set
			{
			    ISerializedCommand command = m_commandFactory.CreateEqualizerControlCommand(value);
			    m_dbCommander.SendCommand(command);
			}
		}

		System.UInt32 IDbAuiLaneControllerPreEmphasisConfigurationRxCtrl.EqualizerGain
		{
			set
			{
			    ISerializedCommand command = m_commandFactory.CreateEqualizerGainCommand(value);
			    m_dbCommander.SendCommand(command);
			}
		}

		#endregion

    }
}
