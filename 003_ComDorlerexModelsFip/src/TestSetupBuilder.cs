/*
 * Factory methods that build TestSetup values with fixed defaults. The overload taking a single
 * layout formula fills in a default for simplex and duplex connectors, then forwards to the array
 * overload, which builds the whole object. The single-fiber and multifiber helpers call these with
 * the connector type fixed. Every setup built here describes exactly one connector.
 */
using System;
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Fip
{
    public static class TestSetupBuilder
    {
        /// <summary>
        /// With no formula, Simplex gets "1" and Duplex gets "2". Any other connector type needs an
        /// explicit formula and otherwise throws ArgumentNullException. The formula is wrapped in a
        /// one-element array for the overload below.
        /// </summary>
        public static TestSetup  BuildSetup (ConnectorType connectorType, InterfaceType interfaceType, FiberType fiberType, Polishing polishing, KeyOrientation keyOrientation = default(KeyOrientation), string layoutFormula = null)
        {
            if (layoutFormula == null)
            {
                switch (connectorType)
                {                    
                    case ConnectorType.Simplex:
                       layoutFormula = "1";
                        break;
                    case ConnectorType.Duplex:
                        layoutFormula = "2";
                        break;
                    default:
                        throw new ArgumentNullException( nameof( layoutFormula ) );
                }            
            }

            return BuildSetup( connectorType, interfaceType, fiberType, polishing, keyOrientation , new string[] { layoutFormula } );   
        }

         /// <summary>
         /// The layout array is stored as given, not copied, so later changes the caller makes to
         /// it show up in the setup.
         /// </summary>
         public static TestSetup BuildSetup(ConnectorType connectorType, InterfaceType interfaceType, FiberType fiberType, Polishing polishing, KeyOrientation keyOrientation, string[] layout )
        {
            // The cladding size 125E-6 is 125 micrometres when read in metres, the unit TestSetup
            // formats it with. Inspection analysis starts on and ferrule analysis stays false;
            // TestConfigurationBuilder.Build later overwrites both from the threshold zones.
            // FiberPairs is an empty array, not null.
            TestSetup testSetup = new TestSetup
            {
                CladdingSize               = 125E-6,
                IsInspectionAnalysisActive = true,
                SensitivityMode            = SensitivityMode.Normal,
                ProbeTip                   = new Tip () { Name = "DEFAULT_TIP", OldId = 0  , TipId = string.Empty } ,
                ExpectedConnector          = new CableAssembly
                                            {
                                                Connectors = new Connector[1]
                                                    {
                                                        new Connector
                                                        {
                                                            ConnectorType   = connectorType,
                                                            Endface         = Endface.Unspecified,
                                                            InterfaceType   = interfaceType,
                                                            FiberType       = fiberType ,
                                                            KeyOrientation  = keyOrientation,
                                                            Polishing       = polishing,
                                                            RowLayouts      = layout
                                                        }
                                                    },
                                                PolarityType    = PolarityType.Unspecified,
                                                FiberPairs      = new string[ 0 ]
                                            }
            };

            return testSetup;

        }

        /// <summary>
        /// Uses the Simplex default layout "1" and the default key orientation.
        /// </summary>
        public static  TestSetup  BuildSingleFiberSetup (InterfaceType interfaceType, FiberType fiberType , Polishing polishing)
        {
            var testSetup = BuildSetup ( ConnectorType.Simplex , interfaceType , fiberType , polishing );   
            return testSetup;
        }

        /// <summary>
        /// Called with no layout arguments, params passes an empty array, which becomes RowLayouts
        /// as is. Unlike simplex, there is no default layout.
        /// </summary>
        public static  TestSetup  BuildMultiFiberSetup (InterfaceType interfaceType, FiberType fiberType, Polishing polishing, KeyOrientation keyOrientation, params string[] layout )
        {
            var testSetup = BuildSetup ( ConnectorType.Multifiber, interfaceType, fiberType , polishing , keyOrientation , layout );  
            return testSetup;
        }

    }
}
