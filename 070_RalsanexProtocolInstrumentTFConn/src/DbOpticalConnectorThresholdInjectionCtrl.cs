/*
 * Sends threshold commands for one DbOpticalConnectorThresholdInjection. Each method builds a
 * serialized command with the binary formatter and hands it to the commander inherited from
 * DbBaseThresholdInjectionCtrl.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector {
	public class DbOpticalConnectorThresholdInjectionCtrl
		: DbBaseThresholdInjectionCtrl 
		, IDbOpticalConnectorThresholdInjectionCtrl {
		/// <summary>
		/// Seen only through its command interface, so this class uses the formatter just to build
		/// commands.
		/// </summary>
		private readonly IDbOpticalConnectorThresholdInjectionCommand m_commandFactory;

		public DbOpticalConnectorThresholdInjectionCtrl ( IDbCommander dbCommander, IDbObjectID dbObjectID )
			: base ( dbCommander, dbObjectID ) {
			// Built once per controller with the same object ID as the base, so every command is
			// addressed to this object.
			m_commandFactory = new DbOpticalConnectorThresholdInjectionBinaryFormatter ( new PrimitiveBinaryFormatterFactory (), dbObjectID );
		}

		#region IDbOpticalConnectorThresholdInjectionCtrl Members

		void IDbOpticalConnectorThresholdInjectionCtrl.SetActiveThresholdUnit ( Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalThreshold thresholdId, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdUnit thresholdUnitId ) {
			ISerializedCommand command = m_commandFactory.CreateSetActiveThresholdUnitCommand ( thresholdId, thresholdUnitId );
			// Sending is left entirely to the commander; this class does nothing with the result.
			m_dbCommander.SendCommand ( command );
		}

		void IDbOpticalConnectorThresholdInjectionCtrl.SetThresholdValueOnActiveUnit ( Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalThreshold thresholdId, double thresholdValue ) {
			ISerializedCommand command = m_commandFactory.CreateSetThresholdValueOnActiveUnitCommand ( thresholdId, thresholdValue );
			m_dbCommander.SendCommand ( command );
		}

		#endregion
	}

}
