/*
 * Controls threshold injection for a pattern object. Each call turns its arguments into a binary
 * command using DbPatternThresholdInjectionBinaryFormatter and sends it through the commander held
 * by the DbBaseThresholdInjectionCtrl base class.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbPatternThresholdInjectionCtrl : DbBaseThresholdInjectionCtrl, IDbPatternThresholdInjectionCtrl
	{
		private readonly IDbPatternThresholdInjectionCommand m_commandFactory;
		
		
		public DbPatternThresholdInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
			: base(dbCommander, dbObjectID)
		{
			// Built with its own PrimitiveBinaryFormatterFactory and the same object ID as the
			// base, so every command addresses the object this controller was created for. Only
			// its command methods are used here.
			m_commandFactory = new DbPatternThresholdInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}
		
		
		#region IDbPatternThresholdInjectionCtrl implementation
		void IDbPatternThresholdInjectionCtrl.SetActiveThresholdUnit(PatternThreshold thresholdId, ThresholdUnit thresholdUnitId)
		{
			var command = m_commandFactory.CreateSetActiveThresholdUnitCommand(thresholdId, thresholdUnitId);
			// Sent at once; nothing is returned to the caller.
			m_dbCommander.SendCommand(command);
		}
		
		void IDbPatternThresholdInjectionCtrl.SetThresholdValueOnActiveUnit(PatternThreshold thresholdId, double thresholdValue)
		{
			var command = m_commandFactory.CreateSetThresholdValueOnActiveUnitCommand(thresholdId, thresholdValue);
			m_dbCommander.SendCommand(command);
		}
		#endregion
	}
}
