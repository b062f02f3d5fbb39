/*
 * Lets callers change EqualizerControl and EqualizerGain of one
 * DbAuiLanePreEmphasisConfigurationRx by setting write-only properties. Each setter encodes the
 * value as a binary command and sends it through the IDbCommander. Commands are built by a
 * DbAuiLanePreEmphasisConfigurationRxBinaryFormatter, created in the constructor for the same
 * object ID. The controller keeps no copy of the values it sends.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
//auto generated code, do not change
namespace Ralsanex.Protocol.Instrument.TFConnector
{
        /// <summary>
        /// Controller for DbAuiLanePreEmphasisConfigurationRx.
        /// </summary>
        public class DbAuiLanePreEmphasisConfigurationRxCtrl :  ActivatableCtrlBase, Ralsanex.Protocol.Instrument.TFConnectorTypes.IDbAuiLanePreEmphasisConfigurationRxCtrl, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectProcessor
        {
            #region Members

            /// <summary>
            /// Receives every command built here. It is protected, so derived controllers can send
            /// through it too.
            /// </summary>
            protected readonly IDbCommander m_dbCommander;
            readonly IDbObjectID m_dbObjectID;
            readonly IDbAuiLanePreEmphasisConfigurationRxCommand m_commandFactory;

            #endregion
        
            #region Constructors

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            /// <param name="dbCommander">Must not be <c>Null</c>.</param>
            /// <param name="dbObjectID">Must not be <c>Null</c>.</param>
            public DbAuiLanePreEmphasisConfigurationRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            {
                this.m_dbCommander = dbCommander;
                m_dbObjectID = dbObjectID;
                // The formatter serves only as the command factory here. It is bound to the same
                // object ID as ObjectID, so the commands it builds carry that ID.
                m_commandFactory = new DbAuiLanePreEmphasisConfigurationRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
            }

            #endregion

            #region IDbObjectProcessor Members

            /// <summary>
            /// <see cref="Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectProcessor"/>
            /// </summary>
            public IDbObjectID ObjectID
            {
                get
                {
                    return m_dbObjectID;
                }
            }


            #endregion

            #region IDbAuiLanePreEmphasisConfigurationRxCtrl

            /// <summary>
            /// Setter only, and nothing is stored; each assignment sends one command, even when the
            /// value equals the last one sent.
            /// </summary>
            uint IDbAuiLanePreEmphasisConfigurationRxCtrl.EqualizerControl
            {
                set
                {
                    ISerializedCommand cmd = m_commandFactory.CreateEqualizerControlCommand(value);
                    m_dbCommander.SendCommand(cmd);
                }
            }
        
            /// <summary>
            /// Same pattern as EqualizerControl, using the gain command instead.
            /// </summary>
            uint IDbAuiLanePreEmphasisConfigurationRxCtrl.EqualizerGain
            {
                set
                {
                    ISerializedCommand cmd = m_commandFactory.CreateEqualizerGainCommand(value);
                    m_dbCommander.SendCommand(cmd);
                }
            }

            #endregion
        }
}
