/*
 * Builds a TestConfiguration from one setup and one threshold set, and composes its display name
 * from the connector and the set.
 */
using System;
using System.Linq;
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Fip
{
    public static class TestConfigurationBuilder
    {

        /// <summary>
        /// Changes the testSetup passed in, setting both analysis flags from the threshold set's
        /// zones, and stores that same instance rather than a copy. testSetup.ExpectedConnector
        /// must hold at least one connector, since the name comes from the first one. Each call
        /// gets a new GUID as its id.
        /// </summary>
        public static TestConfiguration Build( TestSetup testSetup, FipThresholdSet fipThresholdSet )
        {
            // Local functions to detirmine respective zone is active
            bool isAnyZoneActive(ZoneBase[] zone)
            {
                // A null zone array counts as inactive. Otherwise, one zone with any of its three
                // flags set is enough.
                return zone == null ? false : zone.Any( z => z.IsAreaActive || z.IsScratchesActive || z.IsDefectsActive );
            }

            testSetup.IsInspectionAnalysisActive = isAnyZoneActive( fipThresholdSet.Zones );
            testSetup.IsFerruleAnalysisActive = isAnyZoneActive( fipThresholdSet.FerruleZones );

            var testConfiguration = new TestConfiguration()
            {
                Id = Guid.NewGuid().ToString(),
                Schema = "v1",
                IsStandard = StandardThresholdSets.IsStandard( fipThresholdSet ),
                TestConfigName = GetTestConfigName( testSetup.ExpectedConnector.Connectors[0] , fipThresholdSet ),
                TestSetup = testSetup,
                ThresholdSets = new FipThresholdSet[] { fipThresholdSet }
            };

            return testConfiguration;
        }

        public static string GetTestConfigName( Connector connector, FipThresholdSet thresholdSet )
        {
            return GetTestConfigName( connector.ConnectorType , connector.InterfaceType, thresholdSet.Name , thresholdSet.StandardName);
        }

        /// <summary>
        /// Multifiber gives MF and every other connector type gives SF, and only a fiber-stub
        /// transceiver adds a second word. For example, Multifiber with FiberStubTransceiver, set
        /// name N and standard S gives "MF Fiber-Stub N (S)". Simplex with another interface gives
        /// "SF N (S)".
        /// </summary>
        public static string GetTestConfigName( ConnectorType connectorType , InterfaceType interfaceType , string thresholdSetName , string standard )
        {
            string connectorText = connectorType == ConnectorType.Multifiber ? "MF" : "SF";
            string conectionText = interfaceType == InterfaceType.FiberStubTransceiver  ? "Fiber-Stub" : null;

            string naming = conectionText != null ? string.Join( " " , new string[] { connectorText , conectionText  } ) : connectorText;

            return $"{naming} {thresholdSetName} ({standard})";
        }
    }
}
