/*
 * Classifies connector types as optical or electrical from one fixed lookup table, which both
 * methods read. ConnectorType.None is answered before the table is consulted, so it counts as
 * neither optical nor electrical.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public static class ConnectorUtil
    {
        /// <summary>
        /// Every ConnectorType other than None must have an entry here, because a missing value
        /// makes the indexer throw KeyNotFoundException. Both loopback entries count as optical.
        /// </summary>
        private static readonly Dictionary<ConnectorType, bool> OpticalDictionary = new Dictionary<ConnectorType, bool>
        {
            { ConnectorType.Trn, true },
            { ConnectorType.Xfp, true },
            { ConnectorType.Sfp, true },
            { ConnectorType.SfpPlus, true },
            { ConnectorType.Bnc, false },
            { ConnectorType.Bantam, false },
            { ConnectorType.Rj48c, false },
            { ConnectorType.Rj45, false },
            { ConnectorType.Cfp, true },
            { ConnectorType.Cxp, true },
            { ConnectorType.ProprietaryCxp, true },
            { ConnectorType.CfpElectricalLoopback, true },
            { ConnectorType.Qsfp, true },
            { ConnectorType.InternalLoopback, true },
        };

        public static bool IsOptical(ConnectorType connectorType)
        {
            // The && short-circuit keeps None away from the indexer, since None has no entry.
            return connectorType != ConnectorType.None && OpticalDictionary[connectorType];
        }

        public static bool IsElectrical(ConnectorType connectorType)
        {
            return connectorType != ConnectorType.None && !OpticalDictionary[connectorType];
        }
    }
}
