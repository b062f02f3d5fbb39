using System;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Interface for a class that knows how to create data objects and automate creation of objects
    /// for a TestFeature.
    /// Unless otherwise mentioned, those creators return a proxy and the proxy has the reference to the true
    /// object instance.
    /// Casting must always be performed on a proxy.
    /// </summary>
    /// <remarks>
    /// CAUTION: Although it looks innocuous, this class in reality is a singleton in disguise.
    /// When a new Instrument object is requested (typically by instantiating a plug-in), this object
    /// is created. This object will keep its reference for the entire runtime and will behave as if
    /// it was a singleton.
    /// 
    /// The Reset mechanism will behave differently for this object.
    /// Reset will not create a new object. It will reset the object on the workbench.
    /// </remarks>
    internal sealed class TestConstructionService : ITestConstructionService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal TestConstructionService(IWorkContext workContext)
        {
            // Only the factory is kept; the work context is not stored.
            if (workContext == null)
            {
                Guard.Throw(new ArgumentNullException("workContext"));
            }

            m_factory = workContext.Services.GetService<IFrameworkClassFactory>();
        }

        #region ITestConstructionService Members

        ITestBluePrint ITestConstructionService.AppliedTest
        {
            get { return m_appliedTest; }
        }

        /// <summary>
        /// Created lazily, so reading this right after ClearWorkbenchTest gives a fresh empty
        /// blueprint, not null.
        /// </summary>
        ITestBluePrint ITestConstructionService.WorkbenchTest
        {
            get
            {
                // To work as a singleton, we must have a WorkbenchTest
                // created when the property is accessed. Later modifications
                // of the test will be done through the same.
                if (m_workbenchTest == null)
                {
                    m_workbenchTest = m_factory.CreateTestBluePrint();
                }
                return m_workbenchTest;
            }
        }

        void ITestConstructionService.ClearWorkbenchTest()
        {
            m_workbenchTest = null;
        }

        void ITestConstructionService.ClearAppliedTest()
        {
            m_appliedTest = null;
        }

        /// <summary>
        /// No workbench test clears the applied test, and a completed one replaces it with a copy.
        /// An incomplete, non-empty one throws. An empty one removes the root of the existing
        /// applied test, so the applied test must already exist in that case.
        /// </summary>
        void ITestConstructionService.UpgradeWorkbenchTestToAppliedTest()
        {
            if (m_workbenchTest == null)
            {
                m_appliedTest = null;
            }
            else if (m_workbenchTest.IsCompleted())
            {
                m_appliedTest = m_factory.CreateAppliedTestBluePrintFromCopy(m_workbenchTest);
            }
            else
            {
                if (!m_workbenchTest.IsEmpty())
                {
                    Guard.Throw(new InvalidOperationException("Trying to apply an incomplete test"));
                }
                m_appliedTest.RemoveRoot();
            }
        }

        private readonly IFrameworkClassFactory m_factory;
        private ITestBluePrint m_workbenchTest;
        private ITestBluePrint m_appliedTest;
        
        #endregion
    }
}
