/*
 * Exposes the pointer-injection settings as write-only properties and three actions, turning each
 * assignment or call into one command sent immediately. Every member asks the
 * DbPtrInjectionBinaryFormatter, held through its IDbPtrInjectionCommand interface, for the
 * matching serialized command and passes it to the database commander. No value is stored locally,
 * so nothing assigned can be read back here. Each assignment sends a command even if the value has
 * not changed. The object ID given at construction is the target of every command.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
	using Ralsanex.Protocol.Instrument.Framework.Database;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;

	/// <summary>
	/// Implements IDbPtrInjectionCtrl explicitly, so the setters and actions are reachable only
	/// through that interface, while ObjectID stays public on the class.
	/// </summary>
	public class DbPtrInjectionCtrl : Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ActivatableCtrlBase, Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl
	{
		/// <summary>
		/// Sends each command built by this controller. It is protected so derived classes send
		/// through the same commander.
		/// </summary>
		protected readonly Ralsanex.Protocol.Instrument.Framework.Database.IDbCommander m_dbCommander;
		private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_dbObjectID;
		/// <summary>
		/// Created in the constructor and never replaced, it builds commands for the same object ID
		/// this controller reports.
		/// </summary>
		private readonly IDbPtrInjectionCommand m_commandFactory;

		/// <summary>
		/// Neither argument is checked here. The object ID is checked by the
		/// DbPtrInjectionBinaryFormatter constructor, which rejects null.
		/// </summary>
		public DbPtrInjectionCtrl(Ralsanex.Protocol.Instrument.Framework.Database.IDbCommander dbCommander, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID dbObjectID)
		{
			m_dbCommander = dbCommander;
			m_dbObjectID = dbObjectID;
			// A new PrimitiveBinaryFormatterFactory is made for each controller. The command
			// methods don't use it, but the formatter's constructor requires a non-null factory.
			m_commandFactory = new Ralsanex.Protocol.Instrument.TFSonetSdh.DbPtrInjectionBinaryFormatter(new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory(), m_dbObjectID);
		}

		/// <summary>
		/// Returns the ID given at construction, the same one embedded in every command this
		/// controller sends.
		/// </summary>
		public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ObjectID
		{
			get
			{
				return m_dbObjectID;
			}
		}

		/// <summary>
		/// Every setter follows the same two steps, building the command for the assigned value and
		/// then sending it. No setter has a getter.
		/// </summary>
		Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerSequenceId Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.PointerSequence
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreatePointerSequenceCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerAction Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.PointerSequenceAction
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreatePointerSequenceActionCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		/// <summary>
		/// The three flag setters map to command numbers 202, 203 and 204 in the factory.
		/// </summary>
		bool Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.PtrSequenceGenerationStatus
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreatePtrSequenceGenerationStatusCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		bool Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.InitCoolDownGenerationStatus
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateInitCoolDownGenerationStatusCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		bool Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.PeriodicGenerationStatus
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreatePeriodicGenerationStatusCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		/// <summary>
		/// T1 to T6Period accept any uint, and no range is checked here before the command is
		/// built.
		/// </summary>
		uint Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.T1
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateT1Command(value);
				m_dbCommander.SendCommand(command);
			}
		}

		uint Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.T2
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateT2Command(value);
				m_dbCommander.SendCommand(command);
			}
		}

		uint Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.T3
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateT3Command(value);
				m_dbCommander.SendCommand(command);
			}
		}

		uint Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.T4
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateT4Command(value);
				m_dbCommander.SendCommand(command);
			}
		}

		uint Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.T5
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateT5Command(value);
				m_dbCommander.SendCommand(command);
			}
		}

		uint Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.T6Period
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateT6PeriodCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		/// <summary>
		/// The ushort setters pass their value straight through. The increment amount, decrement
		/// amount and new pointer value each go out as a separate command.
		/// </summary>
		ushort Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.AmountOfPtrIncrement
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateAmountOfPtrIncrementCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		ushort Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.AmountOfPtrDecrement
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateAmountOfPtrDecrementCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		ushort Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.NewPtrValue
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateNewPtrValueCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		bool Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.NewDataFlagStatus
		{
			set
			{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateNewDataFlagStatusCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		/// <summary>
		/// The three Send methods carry no data. This controller enforces no order between setting
		/// the amounts or the new value and calling these methods.
		/// </summary>
		void Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.SendPointerIncrement()
		{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateSendPointerIncrementCommand();
				m_dbCommander.SendCommand(command);
		}

		void Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.SendPointerDecrement()
		{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateSendPointerDecrementCommand();
				m_dbCommander.SendCommand(command);
		}

		/// <summary>
		/// Sends the payload-free command numbered 217.
		/// </summary>
		void Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbPtrInjectionCtrl.SendNewPointerValue()
		{
				Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateSendNewPointerValueCommand();
				m_dbCommander.SendCommand(command);
		}
	}
}
