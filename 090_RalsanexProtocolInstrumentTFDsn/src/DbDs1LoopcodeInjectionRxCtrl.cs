/*
 * Turns assignments to write-only properties, and one method call, into commands sent at once
 * through the injected commander. Each setter asks the formatter for a one-value command and sends
 * it; no value is stored here, so nothing can be read back through these properties.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	public class DbDs1LoopcodeInjectionRxCtrl:ActivatableCtrlBase, IDbDs1LoopcodeInjectionRxCtrl, IDbObjectController
	{
		protected readonly IDbCommander m_dbCommander;
		private readonly IDbObjectID m_dbObjectID;
		private readonly IDbDs1LoopcodeInjectionRxCommand m_commandFactory;
		/// <summary>
		/// The formatter's guard rejects a null object ID here, but a null commander is not checked
		/// and only fails on the first send.
		/// </summary>
		public DbDs1LoopcodeInjectionRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
		{
			m_dbCommander = dbCommander;
			m_dbObjectID = dbObjectID;
			// The command factory gets the same object ID, so every command targets the object
			// reported by ObjectID.
			m_commandFactory = new DbDs1LoopcodeInjectionRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}

		public IDbObjectID ObjectID { get { return m_dbObjectID; } }

		LoopcodeType IDbDs1LoopcodeInjectionRxCtrl.LoopcodeType { 
			set
			{
				ISerializedCommand cmd = m_commandFactory.CreateLoopcodeTypeCommand(value);
				m_dbCommander.SendCommand(cmd);
			}
		}

		bool IDbDs1LoopcodeInjectionRxCtrl.LoopbackAutoConfigurationEnable { 
			set
			{
				ISerializedCommand cmd = m_commandFactory.CreateLoopbackAutoConfigurationEnableCommand(value);
				m_dbCommander.SendCommand(cmd);
			}
		}

		LoopcodeId IDbDs1LoopcodeInjectionRxCtrl.LoopcodeId { 
			set
			{
				ISerializedCommand cmd = m_commandFactory.CreateLoopcodeIdCommand(value);
				m_dbCommander.SendCommand(cmd);
			}
		}

		LoopbackType IDbDs1LoopcodeInjectionRxCtrl.LoopbackType { 
			set
			{
				ISerializedCommand cmd = m_commandFactory.CreateLoopbackTypeCommand(value);
				m_dbCommander.SendCommand(cmd);
			}
		}

		bool IDbDs1LoopcodeInjectionRxCtrl.LoopbackActive { 
			set
			{
				ISerializedCommand cmd = m_commandFactory.CreateLoopbackActiveCommand(value);
				m_dbCommander.SendCommand(cmd);
			}
		}

		/// <summary>
		/// Sends the payload-free release command; it has no local effect.
		/// </summary>
		void IDbDs1LoopcodeInjectionRxCtrl.ForcedLoopbackRelease()
		{
			ISerializedCommand cmd = m_commandFactory.CreateForcedLoopbackReleaseCommand();
			m_dbCommander.SendCommand(cmd);
		}
	}
}
