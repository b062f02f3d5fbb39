/*
 * Keeps an ordered list of test canvas elements and drives them in that order. It propagates a
 * change from one element to the elements after it, copies selections from another sequencer, and
 * prepares, enables and cleans the canvas. As the walk proceeds, the possibility set is narrowed
 * by each element's selection, or its nearest selected ancestor's, so list order decides which
 * constraints each element sees. SetDependencyList must be called before any other member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    //Responsible for making Canvas elements exchange freely with their depencies
    internal class TestSetupSequencer : ITSSequencer
    {
        /// <summary>
        /// Stored by reference as given, not copied; its order is the dependency order used by
        /// every method.
        /// </summary>
        private IList<ITestCanvasElement> m_elements;
        private readonly ITestCanvas m_testCanvas;


        internal TestSetupSequencer(ITestCanvas testCanvas)
        {
            Guard.ThrowIfParamNull(testCanvas, "ITestCanvas");
            m_testCanvas = testCanvas;
        }

        void ITSSequencer.SetDependencyList(IList<ITestCanvasElement> dependencyList)
        {
            if (dependencyList == null)
            {
                Guard.Throw(new ArgumentNullException("dependencyList"));
            }

            m_elements = dependencyList;
        }

        /// <summary>
        /// Elements before referenceCaller only narrow the set; elements after it are
        /// auto-completed with the narrowed set, and the caller itself is not. A null caller
        /// auto-completes all elements. For a list [A, B, C] with caller B, A and B narrow the set,
        /// and C is auto-completed with what remains.
        /// </summary>
        void ITSSequencer.PropagateChangesTo(ITestSetupElement referenceCaller, IPossibilityArray fullSetOfPossibility)
        {
            if (m_elements == null)
            {
                Guard.Throw(new NullReferenceException("DependencyList As not been set yet"));
            }

            bool foundSender = false;
            //Get full set of possibility
            IPossibilityArray possibility = fullSetOfPossibility;
            if (referenceCaller == null)
            {
                foundSender = true;
            }
            foreach(ITestCanvasElement depElement in m_elements)
            {
                if (foundSender)
                {
                    // Narrowing happens after AutoComplete, so the selection this element just
                    // made constrains every later element.
                    depElement.AutoComplete(possibility);
                }
                else if (depElement == referenceCaller)
                {
                    foundSender = true;
                }

                // Every element in the list must also implement ITestFeature, or this cast throws.
                ITestFeature testFeature = (ITestFeature)depElement;
                // Walks up through ParentElement until some ancestor has a selection, so an
                // element with nothing selected narrows by its parent's choice instead; if no
                // ancestor has a selection, the set is left as it is.
                while (testFeature != null && testFeature.SelectedPossibility.Count == 0)
                    testFeature = testFeature.ParentElement;
                if (testFeature == null)
                    continue;

                possibility = possibility.GetSetOfPossibilityContainingNodes(testFeature.SelectedPossibility, testFeature.TestFeatureId);
            }            
        }

        /// <summary>
        /// The copy sequencer must be a TestSetupSequencer with at least as many elements, in the
        /// same order, because elements are paired by index.
        /// </summary>
        void ITSSequencer.ApplyTest(ITSSequencer copySequencer, IPossibilityArray fullSetOfPossibility)
        {
            IPossibilityArray possibility = fullSetOfPossibility;
            for (int nElements = 0; nElements < m_elements.Count; nElements++)
            {
                ITestCanvasElement copyElement = ((TestSetupSequencer)copySequencer).m_elements[nElements];
                m_elements[nElements].ApplyTest(copyElement);

                ITestFeature testFeature = (ITestFeature)m_elements[nElements];
                possibility = possibility.GetSetOfPossibilityContainingNodes(testFeature.SelectedPossibility, testFeature.TestFeatureId);
            }
        }

        void ITSSequencer.PrepareTestCanvas()
        {
            for (int nElement = 0; nElement < m_elements.Count; nElement++)
            {
                m_elements[nElement].PrepareTestCanvas(m_testCanvas);
            }
        }

        void ITSSequencer.EnableTestCanvasElements()
        {
            for (int nElement = 0; nElement < m_elements.Count; nElement++)
            {
                m_elements[nElement].EnableTestCanvasElements(m_testCanvas);
            }
        }

        void ITSSequencer.CleanTestCanvas()
        {
            for (int nElement = 0; nElement < m_elements.Count; nElement++)
            {
                m_elements[nElement].CleanTestCanvas(m_testCanvas);
            }
        }

        /// <summary>
        /// Concatenates the selections of all elements in list order and returns a new list on each
        /// call.
        /// </summary>
        IList<ITestCanvasNodeId> ITSSequencer.SelectedPossibility
        {
            get
            {
                List<ITestCanvasNodeId> ids = new List<ITestCanvasNodeId>();
                for(int nElement = 0; nElement < m_elements.Count; nElement++)
                {
                    foreach (ITestCanvasNodeId id in m_elements[nElement].SelectedPossibility)
                        ids.Add(id);
                }                
                return ids.ToList() as IList<ITestCanvasNodeId>;
            }
        }
    }
}
