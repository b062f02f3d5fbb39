/*
 * Wires six DSn/PDH termination nodes (Ds3, Ds1, E4, E3, E2, E1) to the BertTelecom pattern node
 * on a test canvas. It then switches each of those links on or off from a table of per-mapping
 * flags. The constructor starts every mapping in the factory's ConfigList as enabled, and
 * DisableAllButThis can later narrow the table to a single mapping. PrepareTestCanvas adds the
 * links, which EnableTestCanvasElements and CleanTestCanvas then address by the same six node
 * pairs. The E2 link also depends on a capability flag.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsn;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPattern;

namespace Ralsanex.Protocol.Instrument.TFHelperDsnPattern
{
    /// <summary>
    /// Capabilities consulted when enabling the E2-to-pattern link; E2ToPatternEnabled is the only
    /// flag this class reads.
    /// </summary>
    public interface IDsnPdhPatternInterconnectCapabilities : ICapabilities
    {
        bool E2ToPatternEnabled { get; }
    }
    
    public class CtrlDsnPdhPatternInterconnect : ICtrlTestFeatureInterconnect
    {
        private readonly IDsnPdhFactory                  m_dsnPdhFactory;
        private readonly IPatternFactory                 m_patternFactory;
        /// <summary>
        /// Holds one enabled flag per mapping, keyed only by the entries of ConfigList.
        /// EnableTestCanvasElements reads fourteen keys through the indexer, which throws
        /// KeyNotFoundException for an absent key. ConfigList must therefore contain every mapping
        /// read there.
        /// </summary>
        private readonly IDictionary<DsnPdhMapping, bool> m_enabledMapping;
        private readonly IDsnPdhPatternInterconnectCapabilities m_capabilities;   
        
        public CtrlDsnPdhPatternInterconnect(IDsnPdhFactory dsnPdhFactory, 
                                             IPatternFactory patternFactory,
                                             IDsnPdhPatternInterconnectCapabilities capabilities)
        {
            // Each null argument is passed to Guard.Throw as an ArgumentException carrying the
            // parameter name.
            if (dsnPdhFactory == null)
                Guard.Throw (new System.ArgumentException ("dsnPdhFactory"));
            if (patternFactory == null)
                Guard.Throw (new System.ArgumentException ("patternFactory"));
            if (capabilities == null)
                Guard.Throw (new System.ArgumentException ("capabilities"));
                
            m_dsnPdhFactory  = dsnPdhFactory;
            m_patternFactory = patternFactory;
            m_capabilities = capabilities;
            m_enabledMapping = new Dictionary<DsnPdhMapping, bool> ();
            // Dictionary.Add throws on a repeated key, so ConfigList entries must be distinct.
            // Every mapping starts enabled, so before any DisableAllButThis call all six links
            // come out enabled, with E2 still subject to the capability.
            foreach (var connection in m_dsnPdhFactory.ConfigList)
            {
                m_enabledMapping.Add (connection, true);
            }
        }

        /// <summary>
        /// Adds one wired parent-child link per termination node. The termination is the parent and
        /// the BertTelecom pattern node is the child.
        /// </summary>
        void ICtrlTestFeatureInterconnect.PrepareTestCanvas (ITestCanvas testCanvas)
        {
            testCanvas.AddParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3),
                                                 m_patternFactory.NodeId(PatternType.BertTelecom),
                                                 TestCanvasConnectionSettings.Wired);
            testCanvas.AddParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1),
                                                 m_patternFactory.NodeId(PatternType.BertTelecom),
                                                 TestCanvasConnectionSettings.Wired);
            testCanvas.AddParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.E4),
                                                 m_patternFactory.NodeId(PatternType.BertTelecom),
                                                 TestCanvasConnectionSettings.Wired);
            testCanvas.AddParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.E3),
                                                 m_patternFactory.NodeId(PatternType.BertTelecom),
                                                 TestCanvasConnectionSettings.Wired);
            testCanvas.AddParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.E2),
                                                 m_patternFactory.NodeId(PatternType.BertTelecom),
                                                 TestCanvasConnectionSettings.Wired);
            testCanvas.AddParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.E1),
                                                 m_patternFactory.NodeId(PatternType.BertTelecom),
                                                 TestCanvasConnectionSettings.Wired);
        }

        void ICtrlTestFeatureInterconnect.EnableTestCanvasElements (ITestCanvas testCanvas)
        {
            // Each flag collects the mappings whose innermost level is the node whose link it
            // drives. E4E3E2 and E3E2 end at E2 and feed bluePattern, while Ds3E1 ends at E1 and
            // feeds grayPattern. For example, after DisableAllButThis(E3E2E1) only grayPattern is
            // true, so only the E1 link is enabled.
            bool greenPattern = m_enabledMapping[DsnPdhMapping.Ds3];
            bool orangeOrPurplePattern = m_enabledMapping[DsnPdhMapping.Ds3Ds1] || 
                                         m_enabledMapping[DsnPdhMapping.Ds1];
            bool redPattern = m_enabledMapping[DsnPdhMapping.E4];
            bool pinkPattern = m_enabledMapping[DsnPdhMapping.E4E3] ||
                               m_enabledMapping[DsnPdhMapping.E3];
            bool bluePattern = m_enabledMapping[DsnPdhMapping.E3E2] ||
                               m_enabledMapping[DsnPdhMapping.E4E3E2] ||
                               m_enabledMapping[DsnPdhMapping.E2];
                               
            // Ds3E1 is grouped with the E-hierarchy mappings here because its innermost level is
            // E1, so it drives the E1 link rather than a Ds link.
            bool grayPattern = m_enabledMapping[DsnPdhMapping.E2E1] ||
                               m_enabledMapping[DsnPdhMapping.E3E2E1] ||
                               m_enabledMapping[DsnPdhMapping.E4E3E2E1] ||
                               m_enabledMapping[DsnPdhMapping.Ds3E1] ||
                               m_enabledMapping[DsnPdhMapping.E1];


            testCanvas.SetConnectionEnable (m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3),
                                            m_patternFactory.NodeId(PatternType.BertTelecom),
                                            greenPattern);
            testCanvas.SetConnectionEnable (m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1), 
                                            m_patternFactory.NodeId(PatternType.BertTelecom),
                                            orangeOrPurplePattern);
            testCanvas.SetConnectionEnable (m_dsnPdhFactory.NodeId(DsnPdhMapping.E4), 
                                            m_patternFactory.NodeId(PatternType.BertTelecom),
                                            redPattern);
            testCanvas.SetConnectionEnable (m_dsnPdhFactory.NodeId(DsnPdhMapping.E3), 
                                            m_patternFactory.NodeId(PatternType.BertTelecom),
                                            pinkPattern);
            // The E2 link is the only one gated twice: it needs one of its mappings enabled and
            // the E2ToPatternEnabled capability. If either is false the link is disabled.
            testCanvas.SetConnectionEnable (m_dsnPdhFactory.NodeId(DsnPdhMapping.E2), 
                                            m_patternFactory.NodeId(PatternType.BertTelecom),
                                            bluePattern && m_capabilities.E2ToPatternEnabled);
            testCanvas.SetConnectionEnable (m_dsnPdhFactory.NodeId(DsnPdhMapping.E1), 
                                            m_patternFactory.NodeId(PatternType.BertTelecom),
                                            grayPattern);
        }
        
        /// <summary>
        /// Removes the same six termination-to-pattern pairs that PrepareTestCanvas added.
        /// </summary>
        void ICtrlTestFeatureInterconnect.CleanTestCanvas (ITestCanvas testCanvas)
        {
            testCanvas.RemoveParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds3),
                                            m_patternFactory.NodeId(PatternType.BertTelecom));
            testCanvas.RemoveParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1), 
                                            m_patternFactory.NodeId(PatternType.BertTelecom));
            testCanvas.RemoveParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.E4), 
                                            m_patternFactory.NodeId(PatternType.BertTelecom));
            testCanvas.RemoveParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.E3), 
                                            m_patternFactory.NodeId(PatternType.BertTelecom));
            testCanvas.RemoveParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.E2), 
                                            m_patternFactory.NodeId(PatternType.BertTelecom));
            testCanvas.RemoveParentChildConnection (m_dsnPdhFactory.NodeId(DsnPdhMapping.E1), 
                                            m_patternFactory.NodeId(PatternType.BertTelecom));
        }

        // Disable all Dsn-Pdh mappings, but the one provided as an argument.
        public void DisableAllButThis (DsnPdhMapping terminationToKeep)
        {
            // Clears every mapping first and then re-enables the kept one, so exactly one flag
            // ends true. If terminationToKeep is not in ConfigList, the indexer setter adds it as
            // a new key, and EnableTestCanvasElements never reads that key.
            foreach (var connection in m_dsnPdhFactory.ConfigList)
            {
                m_enabledMapping [connection] = false;
            }
            m_enabledMapping [terminationToKeep] = true;
        }
    }
}
