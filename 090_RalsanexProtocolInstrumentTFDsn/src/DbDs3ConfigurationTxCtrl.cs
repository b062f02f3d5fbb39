using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn {
    /// <summary>
    /// Database TX object controller.
    /// </summary>
    public class DbDs3ConfigurationTxCtrl : DbDs3ConfigurationCoupledCtrl, IDbDs3ConfigurationTxCtrl {
        /// <summary>
        /// Reference to the binary command factory.
        /// </summary>
        private readonly IDbDs3ConfigurationTxCommand m_commandFactory;

        /// <summary>
        /// DbDs3ConfigurationTxCtrl constructor.
        /// Database TX object controller class constructor.
        /// </summary>
        /// <param name="dbCommander">Command oriented database.</param>
        /// <param name="dbObjectID">Object Id.</param>
        public DbDs3ConfigurationTxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID) : base(dbCommander, dbObjectID) {
            // The binary formatter doubles as the command factory for this object; it gets its own
            // primitive formatter factory and the same object identifier as the base controller.
            m_commandFactory = new DbDs3ConfigurationTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }
    }
}
