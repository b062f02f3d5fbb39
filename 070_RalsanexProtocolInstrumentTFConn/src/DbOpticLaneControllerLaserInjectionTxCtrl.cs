/*
 * Lets callers change the two laser settings of an injection object: each property setter builds a
 * binary command with DbOpticLaneControllerLaserInjectionTxBinaryFormatter and sends it at once
 * through the inherited commander.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbOpticLaneControllerLaserInjectionTxCtrl :
        DbBaseInjectionCtrl,
        IDbOpticLaneControllerLaserInjectionTxCtrl
        
    {
        /// <summary>
        /// Created once per controller with the same object ID that is given to the base class, so
        /// every command it builds targets this object.
        /// </summary>
        private readonly IDbOpticLaneControllerLaserInjectionTxCommand m_commandFactory;

        public DbOpticLaneControllerLaserInjectionTxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            m_commandFactory = new DbOpticLaneControllerLaserInjectionTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        /// <summary>
        /// Write-only and implemented explicitly, so it is reachable only through the interface;
        /// nothing is stored locally, and each assignment sends one command, even when the value is
        /// unchanged.
        /// </summary>
        bool IDbOpticLaneControllerLaserInjectionTxCtrl.ApplyLaserStatusToAllStatus
        {
            set
            {
	            ISerializedCommand command = m_commandFactory.CreateApplyLaserStatusToAllStatusCommand( value );
	            m_dbCommander.SendCommand( command );
            }
        }
	    
        bool IDbOpticLaneControllerLaserInjectionTxCtrl.LaserStatus
        {
            set
            {
	            ISerializedCommand command = m_commandFactory.CreateLaserStatusCommand( value );
	            m_dbCommander.SendCommand( command );
            }
        }

    }

}
