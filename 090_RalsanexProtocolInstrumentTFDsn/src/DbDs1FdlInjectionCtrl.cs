/*
 * Turns calls on the IDbDs1FdlInjectionCtrl interface into serialized commands and sends them to
 * the database commander at once. The constructor builds a binary command builder bound to the
 * given object ID. Every setter and every action method asks that builder for one
 * ISerializedCommand and hands it straight to m_dbCommander.SendCommand. The class keeps no copy
 * of what it sends, so the properties are write-only. Setting the same value twice sends two
 * commands, and commands go out in the order the calls are made.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1FdlInjectionCtrl : ActivatableCtrlBase, IDbDs1FdlInjectionCtrl
    {
        /// <summary>
        /// Both arguments are kept for the life of the control. The same dbObjectID is also given
        /// to the command builder, so ObjectID and the builder share one object ID.
        /// </summary>
        public DbDs1FdlInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
          m_dbCommander = dbCommander;
          m_dbObjectID = dbObjectID;
          // The primitive binary formatter factory is created here rather than passed in, so this
          // class fixes which primitive encoder its commands are built with.
          m_commandFactory = new DbDs1FdlInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        /// <summary>
        /// Returns the ID passed to the constructor; the field is readonly, so it never changes
        /// afterwards.
        /// </summary>
        public IDbObjectID ObjectID
        {
          get { return m_dbObjectID; }
        }

        /// <summary>
        /// Each setter below takes the same two steps: build a command for the new value, then send
        /// it. The value is not stored, so the control cannot report the last value sent and has no
        /// getter.
        /// </summary>
        bool IDbDs1FdlInjectionCtrl.G1BitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateG1BitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.G2BitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateG2BitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.G3BitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateG3BitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.G4BitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateG4BitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.G5BitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateG5BitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.G6BitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateG6BitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.SeBitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateSeBitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.FeBitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateFeBitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.LvBitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateLvBitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.SlBitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateSlBitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.LbBitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateLbBitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.U1BitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateU1BitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.U2BitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateU2BitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.RBitStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateRBitStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        /// <summary>
        /// Unlike the bit flags, this setter and the two Ds1Bom setters take enum values. The value
        /// goes unchanged to the builder, which makes the command from it.
        /// </summary>
        Ds1PrmCircuit IDbDs1FdlInjectionCtrl.PrmCircuit
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreatePrmCircuitCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.T1403Compliant
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateT1403CompliantCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        Ds1Bom IDbDs1FdlInjectionCtrl.PriorityBom
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreatePriorityBomCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        bool IDbDs1FdlInjectionCtrl.ContinuousPriorityBomGenerationStatus
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateContinuousPriorityBomGenerationStatusCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        Ds1Bom IDbDs1FdlInjectionCtrl.CommandResponseBom
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateCommandResponseBomCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        /// <summary>
        /// A byte, so any value from 0 to 255 reaches the builder. This setter checks no narrower
        /// range itself.
        /// </summary>
        byte IDbDs1FdlInjectionCtrl.AmountOfCommandResponseBom
        {
          set
          {
            ISerializedCommand command = m_commandFactory.CreateAmountOfCommandResponseBomCommand(value);
            m_dbCommander.SendCommand(command);
          }
        }

        /// <summary>
        /// The action methods take no value; each sends one fixed command per call, so calling one
        /// twice sends it twice.
        /// </summary>
        void IDbDs1FdlInjectionCtrl.StartPeriodicPrm()
        {
          ISerializedCommand command = m_commandFactory.CreateStartPeriodicPrmCommand();
          m_dbCommander.SendCommand(command);
        }

        void IDbDs1FdlInjectionCtrl.StopPeriodicPrm()
        {
          ISerializedCommand command = m_commandFactory.CreateStopPeriodicPrmCommand();
          m_dbCommander.SendCommand(command);
        }

        void IDbDs1FdlInjectionCtrl.SendManualPrm()
        {
          ISerializedCommand command = m_commandFactory.CreateSendManualPrmCommand();
          m_dbCommander.SendCommand(command);
        }

        void IDbDs1FdlInjectionCtrl.SendManualCommandResponseBom()
        {
          ISerializedCommand command = m_commandFactory.CreateSendManualCommandResponseBomCommand();
          m_dbCommander.SendCommand(command);
        }

        /// <summary>
        /// Protected, unlike the other fields, so derived classes can send commands of their own
        /// through the same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Builds every command this class sends; only its Create methods are used here.
        /// </summary>
        private readonly IDbDs1FdlInjectionCommand m_commandFactory;
    }
}
