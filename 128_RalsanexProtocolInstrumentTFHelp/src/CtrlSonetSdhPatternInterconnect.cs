/*
 * Connects the receive side of a Sonet/Sdh tester to the BertTelecom pattern node on a test canvas
 * and controls which of those links are active. The constructor fills a table of mappings from the
 * factory's MappingList, with every entry set to true. DisableAllButThis rewrites that table.
 * PrepareTestCanvas adds one parent-child link from each high-order and low-order path node to the
 * same pattern node. EnableTestCanvasElements then switches each link on or off from the table,
 * and CleanTestCanvas removes the same links. The table is read only when EnableTestCanvasElements
 * runs, so a DisableAllButThis call reaches the canvas only through a later enable pass.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdh;
using Ralsanex.Protocol.Instrument.TFPattern;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFHelperSonetPattern
{
    /// <summary>/// Allows to interconnect a Sonet/Sdh tester rx path with the an external source (pattern test feature)./// <br/>/// </summary>
    public class CtrlSonetSdhPatternInterconnect : ICtrlTestFeatureInterconnect
    {
        /// <summary>/// <br/>/// <b>Access:</b> Private./// </summary>
        private readonly ISonetSdhFactory m_sonetSdhFactory;
        /// <summary>/// <br/>/// <b>Access:</b> Private./// </summary>
        private readonly IPatternFactory m_patternFactory;
        /// <summary>/// <br/>/// <b>Access:</b> Private./// </summary>
        private readonly IDictionary<SonetSdhMapping, bool> m_enabledMapping;

        /// <summary>/// Initializes a new instance of the <see cref="CtrlSonetSdhPatternInterconnect"/> class./// </summary>
        /// <param name="sonetSdhFactory">/// Instance of the Sonet/Sdh tester test features factory used to create the Sonet/Sdh tester control./// </param>/// <param name="patternFactory">/// Instance of the pattern test features factory used to create the pattern control./// </param>
        public CtrlSonetSdhPatternInterconnect(ISonetSdhFactory sonetSdhFactory, IPatternFactory patternFactory)
        {
            // A null factory is reported through Guard.Throw with an ArgumentException that names
            // the missing parameter. Both checks come before the fields are assigned, because each
            // canvas method calls the factories for every link.
            if (sonetSdhFactory == null)
                Guard.Throw(new ArgumentException("sonetSdhFactory"));

            if (patternFactory == null)
                Guard.Throw(new ArgumentException("patternFactory"));

            // The factories are kept for the object's lifetime because the node ids are asked for
            // again on every prepare, enable and clean pass rather than cached.
            m_sonetSdhFactory = sonetSdhFactory;
            m_patternFactory = patternFactory;

            // The enable table is keyed by mapping and starts empty. EnableTestCanvasElements
            // reads entries with the indexer, which throws KeyNotFoundException for a key that was
            // never added. So MappingList must contain every mapping named in that method.
            m_enabledMapping = new Dictionary<SonetSdhMapping, bool>();

            // Each mapping starts enabled, so until DisableAllButThis is called, every link gets
            // true on the next enable pass. Dictionary.Add throws ArgumentException if MappingList
            // repeats a mapping, which makes the constructor fail.
            foreach (var mapping in m_sonetSdhFactory.MappingList)
                m_enabledMapping.Add(mapping, true);
        }

        /// <summary>/// Prepares a test canvas with the needed test features. This is mainly used to finalize the setup of a test./// <br/>/// <br/>/// <b>Defined In:</b> <see cref="ICtrlTestFeatureInterconnect.PrepareTestCanvas"/>/// <br/>/// <b>Access:</b> Public./// <br/>/// </summary>
        void ICtrlTestFeatureInterconnect.PrepareTestCanvas(ITestCanvas testCanvas)
        {
            #region pattern interconnections

            // Each call makes a high-order path node the parent and the BertTelecom pattern node
            // the child, and passes 1 unchanged as the last argument. All twelve high-order links
            // below share the same child node. This list of pairs must stay in step with
            // EnableTestCanvasElements and CleanTestCanvas, which act on the links by the same
            // parent and child ids.
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts1),   m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts3c),   m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts12c),   m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts48c),   m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts192c),   m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts768c),   m_patternFactory.NodeId(PatternType.BertTelecom), 1);	
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au3),   m_patternFactory.NodeId(PatternType.BertTelecom), 1);   
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au4),   m_patternFactory.NodeId(PatternType.BertTelecom), 1);   
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au44c),   m_patternFactory.NodeId(PatternType.BertTelecom), 1);  	
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au416c),  m_patternFactory.NodeId(PatternType.BertTelecom), 1); 	
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au464c),  m_patternFactory.NodeId(PatternType.BertTelecom), 1); 	
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au4256c), m_patternFactory.NodeId(PatternType.BertTelecom), 1); 

            // The seven low-order path nodes are linked to the same single pattern node as the
            // high-order ones, so the canvas ends up with nineteen parents feeding one child.
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Vt15),     m_patternFactory.NodeId(PatternType.BertTelecom), 1);   
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Vt2),     m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Vt6),     m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu11),     m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu12),     m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu2),     m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            testCanvas.AddParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu3),     m_patternFactory.NodeId(PatternType.BertTelecom), 1); 
            
            #endregion
        }

        /// <summary>/// Enables the connections between test features in the interconnection./// <br/>/// <br/>/// <b>Defined In:</b> <see cref="ICtrlTestFeatureInterconnect.EnableTestCanvasElements"/>/// <br/>/// <b>Access:</b> Public./// <br/>/// </summary>
        void ICtrlTestFeatureInterconnect.EnableTestCanvasElements(ITestCanvas testCanvas)
        {
            #region pattern interconnections

            // Each high-order link is driven by exactly one mapping of the same name. For example,
            // the Sts3c node's link takes the value stored under SonetSdhMapping.Sts3c.
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Sts1),    m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Sts1]);  
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Sts3c),    m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Sts3c]);  
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Sts12c),    m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Sts12c]);  
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Sts48c),    m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Sts48c]);  
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Sts192c),    m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Sts192c]);  
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Sts768c),    m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Sts768c]);
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Au3),    m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Au3]);  
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Au4),    m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Au4]);  
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Au44c),    m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Au44c]);
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Au416c),   m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Au416c]);
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Au464c),   m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Au464c]);
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.HopNodeId(HoType.Au4256c),  m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Au4256c]);
            
            // The three Vt low-order nodes are driven by the Sts1-based mappings, so Vt15 follows
            // Sts1Vt15, and Vt2 and Vt6 follow Sts1Vt2 and Sts1Vt6.
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.LopNodeId(LoType.Vt15),      m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Sts1Vt15]);  
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.LopNodeId(LoType.Vt2),      m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Sts1Vt2]);  
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.LopNodeId(LoType.Vt6),      m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Sts1Vt6]);
            // One Tu11 node serves both the Au3 and the Au4 structures, so its link stays enabled
            // if either mapping is enabled. Example: after DisableAllButThis(Au4Tu11), Au3Tu11 is
            // false and Au4Tu11 is true, which gives true. In that same state the Tu12 and Tu2
            // links get false || false, so they are off, and the Au4 high-order link is also off
            // because Au4 was cleared.
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.LopNodeId(LoType.Tu11),      m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Au3Tu11] || m_enabledMapping[SonetSdhMapping.Au4Tu11]);
            // Tu12 and Tu2 use the same either-of-two rule as Tu11, each combining its Au3-based
            // and Au4-based mapping with a logical OR.
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.LopNodeId(LoType.Tu12),      m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Au3Tu12] || m_enabledMapping[SonetSdhMapping.Au4Tu12]);
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.LopNodeId(LoType.Tu2),      m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Au3Tu2] || m_enabledMapping[SonetSdhMapping.Au4Tu2]);
            // Tu3 has only an Au4-based mapping here, so its link follows Au4Tu3 alone.
            testCanvas.SetConnectionEnable(m_sonetSdhFactory.LopNodeId(LoType.Tu3),      m_patternFactory.NodeId(PatternType.BertTelecom), m_enabledMapping[SonetSdhMapping.Au4Tu3]);
            
            #endregion
        }

        /// <summary>/// Cleans a test canvas previously configured with <see cref="ICtrlTestFeatureInterconnect.PrepareTestCanvas"/>./// <br/>/// <br/>/// <b>Defined In:</b> <see cref="ICtrlTestFeatureInterconnect.CleanTestCanvas"/>/// <br/>/// <b>Access:</b> Public./// <br/>/// </summary>
        void ICtrlTestFeatureInterconnect.CleanTestCanvas(ITestCanvas testCanvas)
        {
            #region pattern interconnections

            // Removes the same nineteen parent-child pairs that PrepareTestCanvas added, in the
            // same order. When a path node type is added to or dropped from the prepare list, it
            // must be changed here too, or its link is left on the canvas after cleaning.
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts1),   m_patternFactory.NodeId(PatternType.BertTelecom)); 
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts3c),   m_patternFactory.NodeId(PatternType.BertTelecom)); 
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts12c),   m_patternFactory.NodeId(PatternType.BertTelecom)); 
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts48c),   m_patternFactory.NodeId(PatternType.BertTelecom)); 
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts192c),   m_patternFactory.NodeId(PatternType.BertTelecom)); 
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Sts768c),   m_patternFactory.NodeId(PatternType.BertTelecom));	
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au3),   m_patternFactory.NodeId(PatternType.BertTelecom));   
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au4),   m_patternFactory.NodeId(PatternType.BertTelecom));   
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au44c),   m_patternFactory.NodeId(PatternType.BertTelecom));  	
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au416c),  m_patternFactory.NodeId(PatternType.BertTelecom)); 	
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au464c),  m_patternFactory.NodeId(PatternType.BertTelecom)); 	
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.HopNodeId(HoType.Au4256c), m_patternFactory.NodeId(PatternType.BertTelecom)); 

            // The low-order removals mirror the seven low-order links added during preparation,
            // with the same pattern node as the child.
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Vt15),     m_patternFactory.NodeId(PatternType.BertTelecom));   
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Vt2),     m_patternFactory.NodeId(PatternType.BertTelecom)); 
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Vt6),     m_patternFactory.NodeId(PatternType.BertTelecom)); 
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu11),     m_patternFactory.NodeId(PatternType.BertTelecom)); 
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu12),     m_patternFactory.NodeId(PatternType.BertTelecom)); 
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu2),     m_patternFactory.NodeId(PatternType.BertTelecom)); 
            testCanvas.RemoveParentChildConnection(m_sonetSdhFactory.LopNodeId(LoType.Tu3),     m_patternFactory.NodeId(PatternType.BertTelecom)); 
            
            #endregion
        }

        /// <summary>/// Allows to disable all the connections from the Sonet/Sdh rx to the pattern except the given one./// </summary>
        /// <param name="terminationToKeep">/// Determinaes which termination to keep on this interconnection (others would be disabled)./// </param>
        public void DisableAllButThis(SonetSdhMapping terminationToKeep)
        {
            // Every mapping in MappingList is first set to false, so no entry keeps a value from
            // an earlier call. Only the given mapping is then set back to true. Changing the table
            // alone does not touch any canvas; the links change on the next
            // EnableTestCanvasElements call.
            foreach (var mapping in m_sonetSdhFactory.MappingList)
                m_enabledMapping[mapping] = false;

            // Because this is an indexer assignment, a terminationToKeep value that is not in
            // MappingList is added as a new entry instead of throwing. The listed mappings all
            // stay false in that case. Example: after DisableAllButThis(Sts12c), only the Sts12c
            // high-order link is enabled on the next enable pass, and all eighteen others are
            // disabled.
            m_enabledMapping[terminationToKeep] = true;
        }
    }
}
