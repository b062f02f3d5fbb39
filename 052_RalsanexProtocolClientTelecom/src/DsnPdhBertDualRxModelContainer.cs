/*
 * Adds a second receiver's pair of frequency receive controllers, one electrical and one optical,
 * to an application scenario model container. The initialize hook creates each controller through
 * the base class under a name constant, with no persistence. The uninitialize hook sets both back
 * to null. The ID properties look up object IDs with the same name constants, and the
 * dependency-controller properties return those same controller instances cast to narrower
 * interfaces. Both processor properties are therefore null until the initialize hook has run and
 * again after uninitialize.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Basic class representing a BERT (Bit Error Ratio Tester) in a DS1 scenario - Dual Rx.
    /// </summary>
    public class DsnPdhBertDualRxModelContainer : ApplicationScenarioModelContainer, IDsnPdhBertDualRxModelContainer
	{
        /// <summary>
        /// The same key is used to register the controller in OnAppModelContainerInitialize and to
        /// look up DbElectFreqRx2ID, so the two strings must stay identical.
        /// </summary>
        const string m_dbElectFreqRx2Name = "DbElectFreqRx2ID";
        const string m_dbOptFreqRx2Name = "DbOptFreqRx2ID";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DsnPdhBertDualRxModelContainer()
        { }

        /// <summary>
        /// Hands both arguments to the base; apart from the two controllers, this class keeps no
        /// state of its own.
        /// </summary>
        public DsnPdhBertDualRxModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
            : base(organizationID, factory)
        {}

        #region ApplicationScenarioModelContainer

        /// <summary>
        /// Sealed, so derived containers cannot change how the two controllers are created; both
        /// use DbFrequencyRx as the concrete type and PersistencyDescription.None.
        /// </summary>
        protected sealed override void OnAppModelContainerInitialize()
        {
            DbElectFrequencyRx2Processor =
                CreateDbObjectController<IDbFrequencyRxCtrl, IDbFrequencyRx, DbFrequencyRx>(m_dbElectFreqRx2Name,
                DbObjectPersistencyDescription.None, "DbElectFrequencyRx2Ctrl");

            DbOptFrequencyRx2Processor =
                CreateDbObjectController<IDbFrequencyRxCtrl, IDbFrequencyRx, DbFrequencyRx>(m_dbOptFreqRx2Name,
                DbObjectPersistencyDescription.None, "DbOptFrequencyRx2Ctrl");
        }

        /// <summary>
        /// After this, both dependency-controller getters cast a null reference and so return null
        /// instead of throwing.
        /// </summary>
        protected sealed override void OnAppModelContainerUninitialize()
        {
            DbElectFrequencyRx2Processor = null;
            DbOptFrequencyRx2Processor = null;
        }

        #endregion

        #region IDsnPdhBertDualRxModelContainer Members

        public IDbObjectID DbElectFreqRx2ID
        {
            get { return GetObjectID(m_dbElectFreqRx2Name); }
        }

        public IDbFrequencyRxCtrl DbElectFrequencyRx2Processor { get; private set; }

        public IDbObjectID DbOptFreqRx2ID
        {
            get { return GetObjectID(m_dbOptFreqRx2Name); }
        }

        public IDbFrequencyRxCtrl DbOptFrequencyRx2Processor { get; private set; }

        public IDbModelProcessorDependenciesController<IDbElectFrequencyRxModelDependenciesProvider>
            DbElectFrequencyRx2ModelDependenciesController
        {
            get
            {
                // This is an explicit cast of the electrical controller, so it throws
                // InvalidCastException if that controller does not implement the electrical
                // dependency interface.
                return (IDbModelProcessorDependenciesController<IDbElectFrequencyRxModelDependenciesProvider>)DbElectFrequencyRx2Processor;
            }
        }

        public IDbModelProcessorDependenciesController<IDbOptFrequencyRxModelDependenciesProvider>
            DbOptFrequencyRx2ModelDependenciesController
        {
            get
            {
                // This works like the electrical getter, but for the optical controller and the
                // optical dependency provider.
                return (IDbModelProcessorDependenciesController<IDbOptFrequencyRxModelDependenciesProvider>)DbOptFrequencyRx2Processor;
            }
        }

        #endregion
    }
}
