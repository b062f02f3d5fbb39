/*
 * Applies expert-mode injection changes to one database object by sending commands. Each setter or
 * call builds a command with a DbExpertModeInjectionBinaryFormatter made for the same object ID
 * and passes it straight to the commander. No copy of the values is kept here.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
	public class DbExpertModeInjectionCtrl : ActivatableCtrlBase, IDbExpertModeInjectionCtrl
	{
		#region Fields
		protected readonly IDbCommander m_dbCommander;
		private readonly IDbObjectID m_dbObjectID;
		private readonly IDbExpertModeInjectionCommand m_commandFactory;
		#endregion

		#region Constructors
		public DbExpertModeInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
		{
			m_dbCommander = dbCommander;
			m_dbObjectID = dbObjectID;
			// Only the command-building side of the formatter is used, so it is stored under that
			// interface.
			m_commandFactory = new DbExpertModeInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);

		}
		#endregion

		#region Properties
		public IDbObjectID ObjectID
		{
			get
			{
				return m_dbObjectID;
			}
		}
		#endregion

		#region IDbExpertModeInjectionCtrl Members

		/// <summary>
		/// Write-only: every assignment sends a command, even when the value has not changed.
		/// </summary>
		bool IDbExpertModeInjectionCtrl.AnalyzerStatus
		{
			set
			{
				var command = m_commandFactory.CreateAnalyzerStatusCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		/// <summary>
		/// The criteria and status are sent together in one command, with no local state kept.
		/// </summary>
		void IDbExpertModeInjectionCtrl.SetCriteriaStatus(Criteria criteria, bool status)
		{
			var command = m_commandFactory.CreateSetCriteriaStatusCommand(criteria, status);
			m_dbCommander.SendCommand(command);
		}

		#endregion
	}




}
