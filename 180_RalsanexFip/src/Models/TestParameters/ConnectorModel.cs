/*
 * Parses a connector code such as "sf_std" or "transceiver_lcapc" into a connector type and a tip.
 * The constructor first validates the code against the allowed set, falling back to "sf_std". It
 * then splits the code at the underscore: the part before it picks the type and the part after it
 * picks the tip.
 */
using System.Text.RegularExpressions;
using Ralsanex.Fip.Extensions;

namespace Ralsanex.Fip.Models.TestParameters
{
    public class ConnectorModel
    {
        /// <summary>
        /// The prefixes and tip suffixes below combine into the six allowed codes; for example,
        /// "sf_" + "lcapc" gives "sf_lcapc".
        /// </summary>
        private const string CONNECTOR_TYPE_SINGLE_FIBER = "sf";
        private const string CONNECTOR_TYPE_FIBER_STUB = "transceiver";

        private const string TIP_DEFAULT_TIP = "std";
        private const string TIP_FIPT_400_LC_APC = "lcapc";
        private const string TIP_FIPT_400_E2000_APC = "e2000";

        private const string SF_STD = "sf_" + TIP_DEFAULT_TIP;
        private const string SF_LCAPC = "sf_" + TIP_FIPT_400_LC_APC;
        private const string SF_E2000 = "sf_" + TIP_FIPT_400_E2000_APC;

        private const string TRANSCEIVER_STD = "transceiver_" + TIP_DEFAULT_TIP;
        private const string TRANSCEIVER_LCAPC = "transceiver_" + TIP_FIPT_400_LC_APC;
        private const string TRANSCEIVER_E2000 = "transceiver_" + TIP_FIPT_400_E2000_APC;

        private static readonly Regex AllowedConnectorsRegex;

        static ConnectorModel()
        {
            // The pattern is anchored, so only a string that is exactly an allowed code matches;
            // the parsing below then splits that code.
            AllowedConnectorsRegex = new Regex("\\A(?:" + string.Join("|", new[] { SF_STD, SF_LCAPC, SF_E2000, TRANSCEIVER_STD, TRANSCEIVER_LCAPC, TRANSCEIVER_E2000 }) + ")\\z");
        }
        

        private const string DEFAULT_CONNECTOR = SF_STD;

        private const string SEPARATOR = "_";

        public ConnectorModel():this(null)
        {            
        }

        /// <summary>
        /// Example: "transceiver_e2000" gives FiberStub with FIPT_400_E2000_APC. Null, "", "SF_STD"
        /// or "sf_other" fail the match and become "sf_std", giving SingleFiber with DEFAULT_TIP.
        /// </summary>
        public ConnectorModel(string connector)
        {
            if (string.IsNullOrEmpty(connector) || !AllowedConnectorsRegex.IsMatch(connector))
            {
                Connector = DEFAULT_CONNECTOR;
            }
            else
            {
                Connector = connector;
            }
            // Type and tip are derived only here, so assigning Connector later through its setter
            // does not change them.
            ConnectorType = GetConnector(Connector);
            Tip = GetTip(Connector);
        }

        public string Connector { get; set; }
        public ConnectorType ConnectorType { get; private set; }
        public Tip Tip { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} {1}", ConnectorType.AsString(), Tip.AsString());
        }

        /// <summary>
        /// Any prefix other than "transceiver" gives SingleFiber.
        /// </summary>
        private static ConnectorType GetConnector(string connector)
        {
            if (connector.Split(SEPARATOR[0])[0] == CONNECTOR_TYPE_FIBER_STUB)
            {
                return ConnectorType.FiberStub;
            }
            return ConnectorType.SingleFiber;
        }

        private static Tip GetTip(string connector)
        {
            // Index 1 exists because only validated codes reach here, and each of them has exactly
            // one underscore.
            switch (connector.Split(SEPARATOR[0])[1])
            {                
                case TIP_FIPT_400_LC_APC:
                    return Tip.FIPT_400_LC_APC;
                case TIP_FIPT_400_E2000_APC:
                    return Tip.FIPT_400_E2000_APC;
                default:
                    return Tip.DEFAULT_TIP;
            }
        }        
    }
}
