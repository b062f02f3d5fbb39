/*
 * Turns each write-only setting of an MDIO control configuration into a serialized command and
 * passes it straight to the commander. Every setter and trigger builds its command through a
 * DbMdioControlConfigurationBinaryFormatter bound to the same object ID and sends it at once.
 * Nothing is stored, so values cannot be read back here, and each assignment sends a new command,
 * even when the value repeats.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbMdioControlConfigurationCtrl : ActivatableCtrlBase, IDbMdioControlConfigurationCtrl, IDbObjectController, IDbObjectProcessor
	{
		/// <summary>
		/// Protected so that derived controllers can send their own commands through the same
		/// commander.
		/// </summary>
		protected readonly IDbCommander m_dbCommander;
		private readonly IDbObjectID m_dbObjectID;
		private readonly IDbMdioControlConfigurationCommand m_commandFactory;
		public DbMdioControlConfigurationCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
		{
			this.m_dbCommander = dbCommander;
			this.m_dbObjectID = dbObjectID;
			// Each controller builds its own factory and formatter, and uses the formatter only
			// through its command-building interface, so the commands target this controller's
			// object ID.
			IPrimitiveBinaryFormatterFactory primitiveFormatterFactory = new PrimitiveBinaryFormatterFactory();
			this.m_commandFactory = new DbMdioControlConfigurationBinaryFormatter(primitiveFormatterFactory, dbObjectID);
		}
		public IDbObjectID ObjectID
		{
			get
			{
				return this.m_dbObjectID;
			}
		}
		/// <summary>
		/// There is no getter: assigning a value sends command 100 with it immediately.
		/// </summary>
		MdioStartOfFrameCodeEnum IDbMdioControlConfigurationCtrl.StartOfFrameCode
		{
			set
			{
				ISerializedCommand command = this.m_commandFactory.CreateStartOfFrameCodeCommand(value);
				this.m_dbCommander.SendCommand(command);
			}
		}
		uint IDbMdioControlConfigurationCtrl.PortAddress
		{
			set
			{
				ISerializedCommand command = this.m_commandFactory.CreatePortAddressCommand(value);
				this.m_dbCommander.SendCommand(command);
			}
		}
		MdioDeviceTypeEnum IDbMdioControlConfigurationCtrl.MdioDeviceType
		{
			set
			{
				ISerializedCommand command = this.m_commandFactory.CreateMdioDeviceTypeCommand(value);
				this.m_dbCommander.SendCommand(command);
			}
		}
		/// <summary>
		/// Address and data are sent as separate commands (103 and 104), each on its own
		/// assignment.
		/// </summary>
		uint IDbMdioControlConfigurationCtrl.MdioAddress
		{
			set
			{
				ISerializedCommand command = this.m_commandFactory.CreateMdioAddressCommand(value);
				this.m_dbCommander.SendCommand(command);
			}
		}
		uint IDbMdioControlConfigurationCtrl.MdioData
		{
			set
			{
				ISerializedCommand command = this.m_commandFactory.CreateMdioDataCommand(value);
				this.m_dbCommander.SendCommand(command);
			}
		}
		/// <summary>
		/// Sends the payload-free command with ID 105; the write trigger below works the same way
		/// with ID 106.
		/// </summary>
		void IDbMdioControlConfigurationCtrl.TriggerRead()
		{
			ISerializedCommand command = this.m_commandFactory.CreateTriggerReadCommand();
			this.m_dbCommander.SendCommand(command);
		}
		void IDbMdioControlConfigurationCtrl.TriggerWrite()
		{
			ISerializedCommand command = this.m_commandFactory.CreateTriggerWriteCommand();
			this.m_dbCommander.SendCommand(command);
		}
	}
}
