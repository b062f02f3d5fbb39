/*
 * Coordinates one TestCanvas, the TestSetupSequencer that works over it and the array of possible
 * root-to-leaf paths. Preparing and enabling first run the sequencer and then each test feature
 * interconnect against the same canvas. Enabling then re-evaluates node availability and rebuilds
 * the possibility array by walking the canvas depth first from every root node.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using System.Collections.Generic;
using System;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public class TestCanvasEngine : ITestCanvasEngine
    {
        public TestCanvasEngine(IWorkContext workContext)
        {            
            m_testCanvas = new TestCanvas(workContext);

            // The sequencer is given the same canvas instance that the engine exposes, so its
            // changes are visible through TestCanvas.
            m_sequencer = new TestSetupSequencer(m_testCanvas);

            m_possiblityArray = new PossibilityArray();
        }
        
        #region ITestCanvasEngine
               
        ITestCanvas ITestCanvasEngine.TestCanvas
        {
            get { return m_testCanvas; }
        }
                
        /// <summary>
        /// The dependency list must be set on the sequencer before it prepares the canvas.
        /// </summary>
        void ITestCanvasEngine.PrepareTestCanvas(IList<ITestCanvasElement> orderedTFList, IList<ICtrlTestFeatureInterconnect> tfiList)
        {
            m_sequencer.SetDependencyList(orderedTFList);

            // And then ask it to prepare for sequencing.
            m_sequencer.PrepareTestCanvas();

            // Prepare all TFIs for sequencing
            foreach (var tfi in tfiList)            
                tfi.PrepareTestCanvas(m_testCanvas); 
        }

        void ITestCanvasEngine.EnableTestCanvasElements(IList<ITestCanvasElement> orderedTFList, IList<ICtrlTestFeatureInterconnect> tfiList)
        {
            m_sequencer.EnableTestCanvasElements();
            
            foreach (var tfi in tfiList)            
                tfi.EnableTestCanvasElements(m_testCanvas);

            // Availability and possibilities are recomputed only after the sequencer and every
            // interconnect have enabled their elements.
            m_testCanvas.EvaluateNodesAvailability();
            
            ((ITestCanvasEngine)this).EvaluatePossibility();            
        }

        void ITestCanvasEngine.CleanTestCanvas()
        {
            m_sequencer.CleanTestCanvas();
        }
        
        IPossibilityArray ITestCanvasEngine.FullSetOfPossibility
        {
            get { return m_possiblityArray; }
        }
        
        IList<ITestCanvasNodeId> ITestCanvasEngine.SelectedPossibility
        {
            get { return m_sequencer.SelectedPossibility; }
        }
        
        void ITestCanvasEngine.EvaluatePossibility()
        {
            // Clearing first keeps repeated evaluations from piling up entries left by earlier
            // runs.
            m_possiblityArray.Array.Clear();            

            foreach (var component in m_testCanvas.GetListOfRootNodes())
                CalculatePossibilityFor(component, new Possibility(), m_possiblityArray);                      
        }
                
        void ITestCanvasEngine.PropagateChangesTo(ITestSetupElement referenceCaller, IPossibilityArray fullSetOfPossibility)
        {                        
            m_sequencer.PropagateChangesTo(referenceCaller, fullSetOfPossibility);                                                            
        }
                
        void ITestCanvasEngine.ApplyTest(ITestCanvasEngine copy)        
        {
            // copy must be a TestCanvasEngine or the cast throws InvalidCastException; its
            // sequencer is applied together with this engine's possibility array.
            m_sequencer.ApplyTest(((TestCanvasEngine)copy).m_sequencer, m_possiblityArray);
        }

        #endregion
        
        /// <summary>
        /// Depth-first enumeration: each component appends itself to the path, a leaf stores the
        /// path in the array, and an inner node recurses into each supported child with a new
        /// Possibility built from the current one. A root A whose supported children B and C are
        /// both leaves yields two entries, one per leaf; a non-leaf with no supported children
        /// yields none.
        /// </summary>
        private static void CalculatePossibilityFor(ITestCanvasComponent component, IPossibility possiblitySoFar, IPossibilityArray array)
        {
            // The cast throws for any other IPossibility implementation; every caller in this
            // class passes a Possibility.
            Possibility possibility = (Possibility)possiblitySoFar;
            possibility.AddComponent(component);         // We add ourselves in the list of possibility.
                        
            if (component.IsLeaf)
            {
                array.Add(possiblitySoFar);
            }            
            else
            {
                foreach (var child in component.GetSupportedChildList())                
                    CalculatePossibilityFor(child, new Possibility (possiblitySoFar), array);                                                
            }                                                                    
        }

        private readonly ITSSequencer m_sequencer;
        private readonly ITestCanvasFwk m_testCanvas;
        
        private readonly IPossibilityArray m_possiblityArray;        
    }            
}
