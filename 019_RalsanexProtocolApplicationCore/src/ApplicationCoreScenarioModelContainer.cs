/*
 * Base for scenario model containers. It seals the framework's lifecycle overrides. During
 * initialization it creates a selection unit info controller, a unit selection model controller
 * and a mounted-scenario finder configurator processor, and it drops them during uninitialization.
 * Each lifecycle step is passed on to an empty OnAppCore* hook for derived classes. While the
 * container is initialized, the controllers are exposed through explicit interface members, and
 * the unit selection model controller is cast to each selection and dependencies interface
 * requested of it. Object IDs are looked up with the same name constants used to create the
 * controllers.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    public abstract class ApplicationCoreScenarioModelContainer : ApplicationCoreModelContainer, IApplicationCoreScenarioModelContainer, IApplicationCoreScenarioModelBrowser
    {
        /// <summary>
        /// Each name is used both to create its controller and to look up its ID through
        /// GetObjectID, so changing one string changes both.
        /// </summary>
        private const string m_dbSelectionUnitInfoName = "ScenarioDbSelectionUnitInfo";
        private const string m_dbUnitSelectionModelName = "ScenarioDbUnitSelectionModel";
        /// <summary>
        /// Null until OnModelContainerInitialize and again after OnModelContainerUninitialize. The
        /// browser properties below return whatever is held, so outside that window they return
        /// null, since casting null yields null rather than an exception.
        /// </summary>
        private IDbSelectionUnitInfoProcessor m_dbSelectionUnitInfoCtrl = null;
        private IDbUnitSelectionModelProcessor m_dbUnitSelectionModelCtrl = null;

        private IDbMountedScenarioFinderConfiguratorProcessor m_dbMountedScenarioFinderConfiguratorProcessor = null;

        public abstract IDbScenarioMountingProcessor DbScenarioMountingProcessor { get; }
              
        protected ApplicationCoreScenarioModelContainer()
        {

        }

        protected ApplicationCoreScenarioModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory) :
            base(organizationID, factory)
        {
        }

        protected sealed override void OnModelContainerPreInitialize()
        {                      
            OnAppCoreModelContainerPreInitialize();
        }

        protected sealed override void OnModelContainerInitialize()
        {                     
            // Created through the virtual factory method so a derived container can supply its own
            // controller. The name passed in is the constant that DbSelectionUnitInfoID later
            // hands to GetObjectID.
            m_dbSelectionUnitInfoCtrl = CreateSelectionUnitInfoCtrl(m_dbSelectionUnitInfoName);
             
            m_dbUnitSelectionModelCtrl = this.CreateDbObjectController<IDbUnitSelectionModelProcessor, IDbUnitSelectionModel, DbUnitSelectionModel>
                (
                    m_dbUnitSelectionModelName,DbObjectPersistencyDescription.None
                );

            m_dbMountedScenarioFinderConfiguratorProcessor =
               this.CreateDbProcessor<IDbMountedScenarioFinderConfiguratorProcessor>();

                         
            // The derived hook runs last, so its code can already use all three controllers.
            OnAppCoreModelContainerInitialize();
        }

        protected sealed override void OnModelContainerActivate()
        {  
            OnAppCoreModelContainerActivate();
        }

        protected sealed override void OnModelContainerDeactivate()
        {
            OnAppCoreModelContainerDeactivate();
        }

        protected sealed override void OnModelContainerPostDeactivate()
        {            
            OnAppCoreModelContainerPostDeactivate();
        }

        protected sealed override void OnModelContainerPostUninitialize()
        {
            OnAppCoreModelContainerPostUninitialize();
        }

        protected sealed override void OnModelContainerPreActivate()
        {           
            OnAppCoreModelContainerPreActivate();
        }

        protected sealed override void OnModelContainerUninitialize()
        {
            // The derived hook runs before the fields are cleared, so uninitialization code in a
            // derived class can still reach the controllers.
            OnAppCoreModelContainerUninitialize();
            m_dbMountedScenarioFinderConfiguratorProcessor = null;
            m_dbSelectionUnitInfoCtrl = null;     
            m_dbUnitSelectionModelCtrl = null;
        }

        /// <summary>
        /// By default creates a DbSelectionUnitInfo-backed controller under the given name with
        /// DbObjectPersistencyDescription.None. An override should keep that name so
        /// DbSelectionUnitInfoID still finds the object.
        /// </summary>
        protected virtual IDbSelectionUnitInfoProcessor CreateSelectionUnitInfoCtrl(string objectName)
        {
            IDbSelectionUnitInfoProcessor ret = this.CreateDbObjectController<IDbSelectionUnitInfoProcessor, IDbSelectionUnitInfo, DbSelectionUnitInfo>
            (
                objectName, DbObjectPersistencyDescription.None
            );           
            
            return ret;         
        }                    
        

        protected virtual void OnAppCoreModelContainerPreInitialize()
        {
        }

        protected virtual void OnAppCoreModelContainerInitialize()
        {
        }

        protected virtual void OnAppCoreModelContainerActivate()
        {            
        }

        protected virtual void OnAppCoreModelContainerDeactivate()
        {
        }

        protected virtual void OnAppCoreModelContainerPostDeactivate()
        {
        }

        protected virtual void OnAppCoreModelContainerPostUninitialize()
        {
        }

        protected virtual void OnAppCoreModelContainerPreActivate()
        {
        }        

        protected virtual void OnAppCoreModelContainerUninitialize()
        {
        }
        protected virtual void OnAppCoreRegisterChildren()
        {
        }

        #region IUnitSelectionModelLinker Members

        IDbObjectID IUnitSelectionModelBrowser.DbSelectionUnitInfoID
        {
            get { return GetObjectID(m_dbSelectionUnitInfoName); }
        }
        
        #endregion

        #region IUnitSelectionModelBrowser Members


        IDbSelectionUnitInfoProcessor IUnitSelectionModelBrowser.DbSelectionUnitInfoProcessor
        {
            get { return m_dbSelectionUnitInfoCtrl; }
        }


        IDbUnitSelectionModelProcessor IUnitSelectionModelBrowser.UnitSelectionModelProcessor
        {
            get { return m_dbUnitSelectionModelCtrl; }
        }

        /// <summary>
        /// Resolved by name on every read, from the same constant the unit selection model
        /// controller was created with.
        /// </summary>
        public IDbObjectID UnitSelectionModelID
        {
            get { return GetObjectID(m_dbUnitSelectionModelName); }           
        }

        #endregion
        
        #region ISelectionModelBrowser Members


        public ISelectionModelListenerRegistration SelectionModelListenerRegistration
        {
            get
            {
                // A hard cast: if the unit selection model controller does not implement this
                // interface, an InvalidCastException is thrown when the property is read. The same
                // holds for the casts in the members below.
                return (ISelectionModelListenerRegistration)m_dbUnitSelectionModelCtrl;
            }
        }

        ISelectionModelChild ISelectionModelBrowser.SelectionModelChild
        {
            get 
            {
                return (ISelectionModelChild)m_dbUnitSelectionModelCtrl; 
            }
        }

        ISelectionModelParentProcessor ISelectionModelBrowser.SelectionModelParentProcessor
        {
            get 
            {
                return (ISelectionModelParentProcessor)m_dbUnitSelectionModelCtrl;
            }
        }

#endregion

        #region IApplicationCoreScenarioDbModelProcessorDependenciesCtrlAccess Members

        IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider> IApplicationCoreScenarioDbModelProcessorDependenciesCtrlAccess.DbUnitSelectionModelDependenciesController
        {
            get
            {
                return (IDbModelProcessorDependenciesController<IDbUnitSelectionModelDependenciesProvider>)m_dbUnitSelectionModelCtrl;
            }
        }

        IDbModelProcessorDependenciesController<IDbMountedScenarioFinderConfiguratorDependenciesModelProvider> IApplicationCoreScenarioDbModelProcessorDependenciesCtrlAccess.DbMountedScenarioFinderConfiguratorProcessorDependenciesController
        {
            get
            {
                // No cast is needed here, because the finder configurator processor converts
                // implicitly to this dependencies controller interface.
                return m_dbMountedScenarioFinderConfiguratorProcessor;
            }
        }

        #endregion
    }
}
