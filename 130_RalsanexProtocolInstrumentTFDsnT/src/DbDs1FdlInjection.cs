/*
 * Holds the settings named for Fdl injection: fourteen boolean bit flags, a Prm circuit choice,
 * Prm generation flags, two Ds1Bom selections with an amount, and two manual-send operation
 * states. Every setting is a framework data holder. Each is created once in the constructor and
 * never reassigned, so the object keeps exposing the same instances for its whole life. Each
 * holder is returned by a public property of its concrete type and by an explicit
 * IDbDs1FdlInjection property of its interface type. Both read the same field, so writing through
 * one view is visible through the other.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    using System;

    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

    [Serializable]
    public class DbDs1FdlInjection: DbObject, IDbDs1FdlInjection
    {
        /// <summary>
        /// Fourteen independent boolean holders, one per named bit. The class ties no rule between
        /// them, so any combination can be set at once.
        /// </summary>
        private DbData<Boolean> m_g1BitStatus;
        private DbData<Boolean> m_g2BitStatus;
        private DbData<Boolean> m_g3BitStatus;
        private DbData<Boolean> m_g4BitStatus;
        private DbData<Boolean> m_g5BitStatus;
        private DbData<Boolean> m_g6BitStatus;
        private DbData<Boolean> m_seBitStatus;
        private DbData<Boolean> m_feBitStatus;
        private DbData<Boolean> m_lvBitStatus;
        private DbData<Boolean> m_slBitStatus;
        private DbData<Boolean> m_lbBitStatus;
        private DbData<Boolean> m_u1BitStatus;
        private DbData<Boolean> m_u2BitStatus;
        private DbData<Boolean> m_rBitStatus;
        /// <summary>
        /// Picked from a valid list rather than stored as a plain value, unlike the single
        /// Ds1PrmCircuit holder in DbDs1FdlStatisticRx.
        /// </summary>
        private DbDataValidList<Ds1PrmCircuit> m_prmCircuit;
        /// <summary>
        /// T1403Compliant and PeriodicPrmGenerationStatus are plain booleans; nothing in this class
        /// links either of them to the Prm circuit choice.
        /// </summary>
        private DbData<Boolean> m_t1403Compliant;
        private DbData<Boolean> m_periodicPrmGenerationStatus;
        /// <summary>
        /// The operation state lives in a container that the class offers as
        /// DbData&lt;OperationState&gt; publicly and as IDbData&lt;IOperationState&gt; through the
        /// interface, so one field serves both views.
        /// </summary>
        private DbDataContainer<OperationState, IOperationState> m_sendManualPrmOperation; 
        /// <summary>
        /// The priority and command-response selections are separate valid lists of the same Ds1Bom
        /// type; setting one does not touch the other.
        /// </summary>
        private DbDataValidList<Ds1Bom> m_priorityBom;
        private DbData<Boolean> m_continuousPriorityBomGenerationStatus;
        private DbDataValidList<Ds1Bom> m_commandResponseBom;
        /// <summary>
        /// Because the value type is Byte, the stored amount can never fall below 0 or rise above
        /// 255, whatever tighter limits the range holder adds.
        /// </summary>
        private DbDataValidRange<Byte> m_amountOfCommandResponseBom;
        /// <summary>
        /// A second manual-send operation, paired with the command-response selection and amount
        /// above and built the same way as the Prm one.
        /// </summary>
        private DbDataContainer<OperationState, IOperationState> m_sendManualCommandResponseBomOperation; 

        /// <summary>
        /// Allocates all twenty-three holders in declaration order. A field added later but not
        /// created here would make both of its getters return null.
        /// </summary>
        public DbDs1FdlInjection ()
        {
            m_g1BitStatus = new DbData<Boolean> ();
            m_g2BitStatus = new DbData<Boolean> ();
            m_g3BitStatus = new DbData<Boolean> ();
            m_g4BitStatus = new DbData<Boolean> ();
            m_g5BitStatus = new DbData<Boolean> ();
            m_g6BitStatus = new DbData<Boolean> ();
            m_seBitStatus = new DbData<Boolean> ();
            m_feBitStatus = new DbData<Boolean> ();
            m_lvBitStatus = new DbData<Boolean> ();
            m_slBitStatus = new DbData<Boolean> ();
            m_lbBitStatus = new DbData<Boolean> ();
            m_u1BitStatus = new DbData<Boolean> ();
            m_u2BitStatus = new DbData<Boolean> ();
            m_rBitStatus = new DbData<Boolean> ();
            m_prmCircuit = new DbDataValidList<Ds1PrmCircuit> ();
            m_t1403Compliant = new DbData<Boolean> ();
            m_periodicPrmGenerationStatus = new DbData<Boolean> ();
            m_sendManualPrmOperation = new DbDataContainer<OperationState, IOperationState> ();
            m_priorityBom = new DbDataValidList<Ds1Bom> ();
            m_continuousPriorityBomGenerationStatus = new DbData<Boolean> ();
            m_commandResponseBom = new DbDataValidList<Ds1Bom> ();
            m_amountOfCommandResponseBom = new DbDataValidRange<Byte> ();
            m_sendManualCommandResponseBomOperation = new DbDataContainer<OperationState, IOperationState> ();
        }

        #region IDbDs1FdlInjection Members

        /// <summary>
        /// These getters return concrete holder types, giving code that knows this class the full
        /// holder API. The same objects appear again further down, typed as interfaces.
        /// </summary>
        public DbData<Boolean> G1BitStatus
        {
            get
            {
                return m_g1BitStatus;
            }
        }

        public DbData<Boolean> G2BitStatus
        {
            get
            {
                return m_g2BitStatus;
            }
        }

        public DbData<Boolean> G3BitStatus
        {
            get
            {
                return m_g3BitStatus;
            }
        }

        public DbData<Boolean> G4BitStatus
        {
            get
            {
                return m_g4BitStatus;
            }
        }

        public DbData<Boolean> G5BitStatus
        {
            get
            {
                return m_g5BitStatus;
            }
        }

        public DbData<Boolean> G6BitStatus
        {
            get
            {
                return m_g6BitStatus;
            }
        }

        public DbData<Boolean> SeBitStatus
        {
            get
            {
                return m_seBitStatus;
            }
        }

        public DbData<Boolean> FeBitStatus
        {
            get
            {
                return m_feBitStatus;
            }
        }

        public DbData<Boolean> LvBitStatus
        {
            get
            {
                return m_lvBitStatus;
            }
        }

        public DbData<Boolean> SlBitStatus
        {
            get
            {
                return m_slBitStatus;
            }
        }

        public DbData<Boolean> LbBitStatus
        {
            get
            {
                return m_lbBitStatus;
            }
        }

        public DbData<Boolean> U1BitStatus
        {
            get
            {
                return m_u1BitStatus;
            }
        }

        public DbData<Boolean> U2BitStatus
        {
            get
            {
                return m_u2BitStatus;
            }
        }

        public DbData<Boolean> RBitStatus
        {
            get
            {
                return m_rBitStatus;
            }
        }

        public DbDataValidList<Ds1PrmCircuit> PrmCircuit
        {
            get
            {
                return m_prmCircuit;
            }
        }

        public DbData<Boolean> T1403Compliant
        {
            get
            {
                return m_t1403Compliant;
            }
        }

        public DbData<Boolean> PeriodicPrmGenerationStatus
        {
            get
            {
                return m_periodicPrmGenerationStatus;
            }
        }  

        /// <summary>
        /// Declared as DbData&lt;OperationState&gt; although the field is a DbDataContainer, so the
        /// container must be usable as that type. The interface version returns the same field as
        /// IDbData&lt;IOperationState&gt;.
        /// </summary>
        public DbData<OperationState> SendManualPrmOperation
        {
            get
            {
                return m_sendManualPrmOperation;
            }
        }

        public DbDataValidList<Ds1Bom> PriorityBom
        {
            get
            {
                return m_priorityBom;
            }
        }

        public DbData<Boolean> ContinuousPriorityBomGenerationStatus
        {
            get
            {
                return m_continuousPriorityBomGenerationStatus;
            }
        }

        public DbDataValidList<Ds1Bom> CommandResponseBom
        {
            get
            {
                return m_commandResponseBom;
            }
        }

        /// <summary>
        /// Returned as the range holder type itself rather than a plain DbData, so callers reach
        /// whatever the range type offers on top of the value.
        /// </summary>
        public DbDataValidRange<Byte> AmountOfCommandResponseBom
        {
            get
            {
                return m_amountOfCommandResponseBom;
            }
        }

        public DbData<OperationState> SendManualCommandResponseBomOperation
        {
            get
            {
                return m_sendManualCommandResponseBomOperation;
            }
        }

        #endregion                 

        #region IDbDs1FdlInjection Members

        /// <summary>
        /// Explicit implementations, reachable only through an IDbDs1FdlInjection reference. Here
        /// bool is the same type as Boolean above, so each getter returns its field unchanged.
        /// </summary>
        IDbData<bool> IDbDs1FdlInjection.G1BitStatus
        {
            get
            {
                return m_g1BitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.G2BitStatus
        {
            get
            {
                return m_g2BitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.G3BitStatus
        {
            get
            {
                return m_g3BitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.G4BitStatus
        {
            get
            {
                return m_g4BitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.G5BitStatus
        {
            get
            {
                return m_g5BitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.G6BitStatus
        {
            get
            {
                return m_g6BitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.SeBitStatus
        {
            get
            {
                return m_seBitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.FeBitStatus
        {
            get
            {
                return m_feBitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.LvBitStatus
        {
            get
            {
                return m_lvBitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.SlBitStatus
        {
            get
            {
                return m_slBitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.LbBitStatus
        {
            get
            {
                return m_lbBitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.U1BitStatus
        {
            get
            {
                return m_u1BitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.U2BitStatus
        {
            get
            {
                return m_u2BitStatus;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.RBitStatus
        {
            get
            {
                return m_rBitStatus;
            }
        }

        /// <summary>
        /// Interface callers get the valid-list interface for the Prm circuit, backed by the same
        /// field the public PrmCircuit returns.
        /// </summary>
        IDbDataValidList<Ds1PrmCircuit> IDbDs1FdlInjection.PrmCircuit
        {
            get
            {
                return m_prmCircuit;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.T1403Compliant
        {
            get
            {
                return m_t1403Compliant;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.PeriodicPrmGenerationStatus
        {
            get
            {
                return m_periodicPrmGenerationStatus;
            }
        }

        /// <summary>
        /// Returns the container as IDbData&lt;IOperationState&gt;, so interface callers see the
        /// state only through IOperationState, never the concrete OperationState.
        /// </summary>
        IDbData<IOperationState> IDbDs1FdlInjection.SendManualPrmOperation
        {
            get
            {
                return m_sendManualPrmOperation;
            }
        }

        IDbDataValidList<Ds1Bom> IDbDs1FdlInjection.PriorityBom
        {
            get
            {
                return m_priorityBom;
            }
        }

        IDbData<bool> IDbDs1FdlInjection.ContinuousPriorityBomGenerationStatus
        {
            get
            {
                return m_continuousPriorityBomGenerationStatus;
            }
        }

        IDbDataValidList<Ds1Bom> IDbDs1FdlInjection.CommandResponseBom
        {
            get
            {
                return m_commandResponseBom;
            }
        }

        /// <summary>
        /// Interface view of the amount as IDbDataValidRange&lt;byte&gt;, backed by the same field
        /// as the public property.
        /// </summary>
        IDbDataValidRange<byte> IDbDs1FdlInjection.AmountOfCommandResponseBom
        {
            get
            {
                return m_amountOfCommandResponseBom;
            }
        }

        /// <summary>
        /// Mirrors SendManualPrmOperation for the command-response operation: the same container,
        /// seen through IOperationState.
        /// </summary>
        IDbData<IOperationState> IDbDs1FdlInjection.SendManualCommandResponseBomOperation
        {
            get
            {
                return m_sendManualCommandResponseBomOperation;
            }
        }

        #endregion
    }
}
