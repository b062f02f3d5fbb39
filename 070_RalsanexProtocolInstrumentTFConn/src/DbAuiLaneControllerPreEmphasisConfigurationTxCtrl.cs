namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    /// <summary>
    /// The DbAuiLaneControllerPreEmphasisConfigurationTxCtrl generated class.
    /// WARNING: DO NOT EDIT THE CONTENT OF THIS FILE. IT WILL BE OVERWRITTEN ON THE
    ///          NEXT DATABASE GENERATION.
    /// </summary>
    public class DbAuiLaneControllerPreEmphasisConfigurationTxCtrl : ActivatableCtrlBase, IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl
    {
        /// <summary>
        /// Initializes a new instance of the DbAuiLaneControllerPreEmphasisConfigurationTxCtrl class.
        /// </summary>
        /// <param name="dbCommander">An interface for sending database commands.</param>
        /// <param name="dbObjectID">The database object ID of the associated object.</param>
        public DbAuiLaneControllerPreEmphasisConfigurationTxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbAuiLaneControllerPreEmphasisConfigurationTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region Implemented interface members

        /// <summary>
        /// Gets the database object id.
        /// </summary>
        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        bool IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl.ApplyPreEmphasisToAllStatus
        {
            set
            {
                ISerializedCommand cmd = m_commandFactory.CreateApplyPreEmphasisToAllStatusCommand(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        uint IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl.Vod
        {
            set
            {
                ISerializedCommand cmd = m_commandFactory.CreateVodCommand(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        uint IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl.PreTap0
        {
            set
            {
                ISerializedCommand cmd = m_commandFactory.CreatePreTap0Command(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        uint IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl.PreTap1
        {
            set
            {
                ISerializedCommand cmd = m_commandFactory.CreatePreTap1Command(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        uint IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl.PreTap2
        {
            set
            {
                ISerializedCommand cmd = m_commandFactory.CreatePreTap2Command(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        #endregion Implemented interface members

        #region Fields

        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbAuiLaneControllerPreEmphasisConfigurationTxCommand m_commandFactory;

        #endregion Fields
    }
}
