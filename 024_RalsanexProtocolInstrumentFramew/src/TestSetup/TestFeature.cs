/*
 * Abstract base for a test feature that owns the feature's setup, optional data object and app
 * container, plus a hardware configuration when an instrument is set, all produced by its factory.
 * Callers set Instrument, Context and the test construction service before Initialize, since
 * Initialize reads them while building these parts. Initialize then calls the derived hooks for
 * browsers, test-app dependencies, error translations and serializer registration, and Dispose
 * undoes this. Most interface members delegate to the setup, hardware configuration or app
 * container. The feature also keeps a per-node dictionary of test-application dependencies that
 * derived classes fill and toggle.
 */
using System;
using System.Collections.Generic;

using DatabaseTypes = Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public abstract class TestFeature : ITestFeatureFwk, ITestSetupElement, ISaveAndLoadElement, ITestFeatureHardwareConfiguration, IReportElement, ITSElementChangeNotificationHandler
    {
        #region Constructor

        /// <summary>
        /// Only stores references and fetches the object provider; the setup, data and app
        /// container do not exist until Initialize, so members that use m_setup need Initialize to
        /// have run.
        /// </summary>
        protected TestFeature(ITestFeatureFactory factory, IWorkContext workContext, TransmissionDirection direction)
        {
            m_direction = direction;
            Factory = factory;
            m_workContext = workContext;
            m_testAppNodeDependencyList = new Dictionary<ITestCanvasNodeId, IList<TestAppNodeDependencyInfo>>();
            m_objectProvider = m_workContext.Services.GetService<IObjectProvider>();
        }
        
        #endregion

        #region ITestFeatureFwk methods

        void ITestFeatureFwk.Initialize()
        {
            //---Test feature object data Actual object object creation---//
            m_data = Factory.CreateTestFeatureObjectData(m_context);
            // The factory may return no data object; only a non-null one is registered with the
            // indexer, and Dispose removes it under the same condition.
            if (m_data != null)
            {
                m_workContext.Services.GetService<IInternalDbObjectIndexer>().AddObject(m_data);
            }

            //---Test feature setup creation---//
            m_setup = Factory.CreateCtrlTestFeatureSetup(this);
            // With this feature registered as handler, setup changes arrive at NotifyTSElement and
            // are passed up to whichever handler this feature has.
            m_setup.RegisterNotificationHandler(this);
            ((ICtrlTestFeatureSetupFwk)m_setup).SetTestConstructionService(m_testConstructionService);
            
            //---App container creation---//
            m_appContainer = Factory.CreateTestFeatureAppContainer(this, m_context);

            //---Hardware configuration creation---//
            
            // Hardware configuration creation only when run in the context of instrument
            // Typical case is unit tests.
            if (m_instrument != null)
            {
                // Without an instrument the app container still exists, but AppContainerIfExposed
                // returns null and no hardware configuration is created, so the hardware calls do
                // nothing.
                m_isAppContainerExposed = true;
                m_hwConfig = Factory.CreateTestFeatureHardwareConfiguration(m_instrument, this);
            }
            
            // Among the services, there could be browsers.
            DoCreateBrowsers();
            
            // The derived hooks run only after the setup, app container and hardware configuration
            // exist, so they can use them.
            DoAddTestAppNodeDependencies();

            DoCreateErrorsAndAlarmsTranslations();

            DoPopulatePolymorphicSerializer();
        }
        
        IComProtocolInstrument ITestFeatureFwk.Instrument
        {
            get { return m_instrument; }
            set { m_instrument = value; }
        }

        /// <summary>
        /// An unknown node gets a new empty list that is not stored, so adding to it registers
        /// nothing.
        /// </summary>
        IList<TestAppNodeDependencyInfo> ITestFeatureFwk.GetTestAppNodeDependencyList(ITestCanvasNodeId nodeID)
        {
            if (!m_testAppNodeDependencyList.ContainsKey(nodeID))
            {
                return new List<TestAppNodeDependencyInfo>();
            }
            return m_testAppNodeDependencyList[nodeID];
        }

        /// <summary>
        /// Walks up the parent chain and returns the first non-null ConnectionPoint found on a
        /// parent. A feature without a parent, or whose ancestors all lack one, yields null. Each
        /// parent must also be an ITestFeatureFwk for the recursive cast.
        /// </summary>
        ITestBluePrintElement ITestFeatureFwk.UpstreamConnectionPoint
        {
            get
            {
                if (m_parentElement == null)
                {
                    return null;
                }

                ITestBluePrintElement connection = m_parentElement.ConnectionPoint;

                return (connection != null) ? connection : ((ITestFeatureFwk)m_parentElement).UpstreamConnectionPoint;
            }
        }

        void ITestFeatureFwk.SetTestConstructionService(ITestConstructionService testConstructionService)
        {
            m_testConstructionService = testConstructionService;
        }

        DatabaseTypes.IDbObjectID ITestFeatureFwk.Context
        {
            get { return m_context; }
            set { m_context = value; }
        }

        #endregion

        #region IDisposable methods

        /// <summary>
        /// Tear-down order: setup nodes are removed first, then the data ID leaves the indexer, the
        /// app container is disposed and the setup deactivated, the dependency dictionary is
        /// cleared, and finally the derived hooks unregister serializer entries and error
        /// translations.
        /// </summary>
        public void Dispose()
        {
            ((ICtrlTestFeatureSetupFwk)m_setup).RemoveNodes();
            if (m_data != null)
            {
                ((IDbObjectIndexer)m_workContext.Services.GetService<IInternalDbObjectIndexer>()).RemoveObjects(new DatabaseTypes.IDbObjectID[] { m_data.Attributes.ID });
            }
            if (m_appContainer != null)
            {
                m_appContainer.Dispose();
                // Clearing the field makes GetSubElements return empty lists afterwards and keeps
                // a second Dispose from disposing the container again.
                m_appContainer = null;
                ((IActivationAware)m_setup).IsActivated = false;
            }
            m_testAppNodeDependencyList.Clear();
            DoUnpopulatePolymorphicSerializer();
            DoRemoveErrorsAndAlarmsTranslation();
        }
        #endregion
        #region ITestFeature

        ICtrlTestFeatureSetup ITestFeature.Setup
        {
            get { return m_setup; }
        }

        IAttributedDbObject ITestFeature.Data
        {
            get { return m_data; }
        }

        TFOutputId ITestFeature.ID
        {
            get { return m_outputId; }
            set { m_outputId = value; }
        }

        ITestAppContainer ITestFeature.AppContainerIfExposed
        {
            get { return m_isAppContainerExposed ? m_appContainer : null; }
        }

        int ITestFeature.InstanceOnInputID
        {
            get { return m_instanceOnInputID; }
            set { m_instanceOnInputID = value; }
        }

        TransmissionDirection ITestFeature.Direction
        {
            get { return m_direction; }
        }

        /// <summary>
        /// Each call builds a new interface proxy around the setup with the listed interceptors and
        /// activates that proxy by hand; T must be an interface the setup implements for the cast
        /// to succeed.
        /// </summary>
        T ITestFeature.GetProxiedSetup<T>()
        {
            
            IProxyFactory proxyFactory = m_workContext.Services.GetService<IProxyFactory>();
            T t = proxyFactory.CreateInterfaceProxyWithTarget<T>((T)((ITestFeature)this).Setup,
                new InterceptorType[] { InterceptorType.Validator, default(InterceptorType), InterceptorType.InstrumentStateValidator, InterceptorType.NotifBundle },
                ProxyGenerationHookType.CompleteCoverage, new Type[0]);
            // Manually activate the setup.
            ((IActivationAware)t).IsActivated = true;
            
            return t;
        }

        /// <summary>
        /// Returns the setup itself, without interceptors and without changing its activation.
        /// </summary>
        T ITestFeature.GetNonProxiedSetup<T>()
        {
            return (T)((ITestFeature)this).Setup;
        }

        ITestFeature ITestFeature.ParentElement
        {
            get { return m_parentElement; }
            set { m_parentElement = value; }
        }

        ITestFeatureID ITestFeature.TestFeatureId
        {
            get { return Factory.TestFeatureId; }
        }

        #endregion

        #region ISaveAndLoadElement

        /// <summary>
        /// The map has at most one entry, the data object's ID mapped to its text formatter, and is
        /// empty when there is no data object.
        /// </summary>
        IDictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObjectTextFormatter> ISaveAndLoadElement.GetDbObjectIdAndFormatter()
        {
            Dictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObjectTextFormatter> tmpMap = new Dictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObjectTextFormatter>();
            if (m_data != null)
            {
                tmpMap.Add(m_data.Attributes.ID, m_data.Attributes.DbObjectFormatters.TextFormatter);
            }
            return tmpMap;
        }

        IList<ISaveAndLoadElement> ISaveAndLoadElement.GetSubElement()
        {
            IList<ISaveAndLoadElement> subElementList = GetSubElements<ISaveAndLoadElement>();
            return subElementList;
        }

        void ISaveAndLoadElement.UpdateValue(Dictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObject> mapOfValueToApply)
        {
            m_setup.UpdateValue(mapOfValueToApply);
        }

        bool ISaveAndLoadElement.IsImmediateUpdate
        {
            get { return m_isImmediateUpdate; }
            set { m_isImmediateUpdate = value; }
        }

        void ISaveAndLoadElement.StoreCommonData(IWhiteboardService storageService)
        {
            DoStoreCommonData(storageService);
        }

        void ISaveAndLoadElement.RetrieveCommonData(IWhiteboardService retrievalService)
        {
            DoRetrieveCommonData(retrievalService);
        }

        #endregion

        #region IReportElement

        /// <summary>
        /// Like the save map, this holds only the data object's ID, or nothing when there is no
        /// data.
        /// </summary>
        IList<DatabaseTypes.IDbObjectID> IReportElement.GetReportDbObjectIds()
        {
            List<DatabaseTypes.IDbObjectID> objectIdList = new List<DatabaseTypes.IDbObjectID>();
            if (m_data != null)
            {
                objectIdList.Add(m_data.Attributes.ID);
            }
            return objectIdList;
        }


        IList<IReportElement> IReportElement.GetReportSubElement()
        {
            IList<IReportElement> subElementList = GetSubElements<IReportElement>();
            return subElementList;
        }

        #endregion

        #region internal properties

        private ITestFeatureFactory Factory { get; set; }

        #endregion

        #region protected abstract methods
        /// <summary>
        /// Initialize calls DoCreateBrowsers, DoAddTestAppNodeDependencies,
        /// DoCreateErrorsAndAlarmsTranslations and DoPopulatePolymorphicSerializer in that order;
        /// Dispose calls DoUnpopulatePolymorphicSerializer and then
        /// DoRemoveErrorsAndAlarmsTranslation.
        /// </summary>
        protected abstract void DoAddTestAppNodeDependencies();
        protected abstract void DoCreateBrowsers();
        protected abstract void DoCreateErrorsAndAlarmsTranslations();
        protected abstract void DoRemoveErrorsAndAlarmsTranslation();
        protected abstract void DoPopulatePolymorphicSerializer();
        protected abstract void DoUnpopulatePolymorphicSerializer();
        /// <summary>
        /// Called through ISaveAndLoadElement.StoreCommonData and RetrieveCommonData with the
        /// whiteboard service passed there.
        /// </summary>
        protected abstract void DoStoreCommonData(IWhiteboardService storageService);
        protected abstract void DoRetrieveCommonData(IWhiteboardService retrievalService);
        #endregion

        #region protected properties

        protected IWorkContext WorkContext
        {
            get { return m_workContext; }
        }

        /// <summary>
        /// Add a mapping between a NodeID of a TestFeature and an TestAppContainer.
        /// This informs the TestManager when running TestCases that there is a link between
        /// a TestCaseExpression NotificationHandler, a module being discovered and all other
        /// modules.
        /// </summary>
        protected void AddTestAppDependency(ITestCanvasNodeId nodeID, ITestApplication testApp, bool usable)
        {
            // A null test application is ignored. Entries are appended without a duplicate check,
            // so adding the same application twice to a node gives two entries.
            if (testApp != null)
            {
                if (!m_testAppNodeDependencyList.ContainsKey(nodeID))
                {
                    m_testAppNodeDependencyList.Add(nodeID, new List<TestAppNodeDependencyInfo>());
                }
                m_testAppNodeDependencyList[nodeID].Add(new TestAppNodeDependencyInfo(testApp, usable));

            }
        }

        /// <summary>
        /// Matches applications by Name and updates only the first match. An unknown node, or an
        /// application not in that node's list, is reported through Guard.ThrowIfFalse with an
        /// ArgumentException. The node check comes first so the dictionary lookup below has its
        /// key.
        /// </summary>
        protected void EnableTestAppDependency(ITestCanvasNodeId nodeID, ITestApplication testApp, bool usable)
        {
            Guard.ThrowIfFalse(m_testAppNodeDependencyList.ContainsKey(nodeID),
                               new ArgumentException("NodeID not present in the list"));
            IList<TestAppNodeDependencyInfo> appList = m_testAppNodeDependencyList[nodeID];
            bool testAppFound = false;
            foreach (TestAppNodeDependencyInfo appInfo in appList)
            {
                if (appInfo.TestApp.Name.Equals(testApp.Name))
                {
                    appInfo.TestAppUsable = usable;
                    testAppFound = true;
                    break;
                }
            }

            Guard.ThrowIfFalse(testAppFound, new ArgumentException("TestApp not present in the list"));
        }

        /// <summary>
        /// Direction property.
        /// </summary>
        protected TransmissionDirection Direction
        {
            get { return ((ITestFeature)this).Direction; }
        }

        protected internal ITestAppContainer AppContainer
        {
            get { return m_appContainer; }
        }

        #endregion
        #region protected methods

        protected DatabaseTypes.IDbObject GetObject(DatabaseTypes.IDbObjectID objectID)
        {
            return m_objectProvider.GetObject(objectID);
        }

        protected IDictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObject> GetObjects(IList<DatabaseTypes.IDbObjectID> objectIDlist)
        {
            return m_objectProvider.GetObjects(objectIDlist);
        }

        protected void UpdateObjects(IDictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObject> dbObjectList)
        {
            foreach (var item in dbObjectList)
            {
                // Each pair is written back through UpdateCopy one at a time, using
                // DbSerializationConfiguration.WithoutStates.
                m_objectProvider.UpdateCopy(item.Key, item.Value, DatabaseTypes.DbSerializationConfiguration.WithoutStates);
            }
        }

        /// <summary>
        /// Returns a list holding the app container cast to T, or an empty list when there is none;
        /// a container that does not implement T makes the cast throw InvalidCastException.
        /// </summary>
        private IList<T> GetSubElements<T>()
        {
            List<T> subElements = new List<T>();
            if (m_appContainer != null)
            {
                subElements.Add((T)m_appContainer);
            }
            return subElements;
        }
        #endregion

        #region ITestSetupElement
        IList<ITestCanvasNodeId> ITestSetupElement.SelectedPossibility
        {
            get { return m_setup.SelectedPossibility; }
        }

        ITestBluePrintElement ITestSetupElement.ConnectionPoint
        {
            get { return m_setup.ConnectionPoint; }
        }

        void ITestSetupElement.AutoComplete(IPossibilityArray possibilityArray)
        {
            m_setup.AutoComplete(possibilityArray);
        }

        /// <summary>
        /// testSetupElement must be a TestFeature or the cast throws. When the output IDs differ,
        /// only the Id value is copied into this feature's existing TFOutputId object, so its
        /// reference stays the same. The setup state is then applied from the source's setup.
        /// </summary>
        void ITestSetupElement.ApplyTest(ITestSetupElement testSetupElement)
        {
            TestFeature source = (TestFeature)testSetupElement;
            if (source.m_outputId != m_outputId)
            {
                m_outputId.Id = source.m_outputId.Id;
            }
            m_setup.ApplyTest(source.m_setup);
        }

        void ITestSetupElement.RegisterNotificationHandler(ITSElementChangeNotificationHandler handler)
        {
            // Only one handler is kept; a later registration replaces the earlier one.
            m_handler = handler;
        }

        /// <summary>
        /// The feature passes itself upward rather than referenceCaller, so the handler sees the
        /// feature, not its setup, as the caller.
        /// </summary>
        void ITSElementChangeNotificationHandler.NotifyTSElement(ITestSetupElement referenceCaller)
        {
            if (m_handler != null)
            {
                m_handler.NotifyTSElement(this);
            }
        }
        #endregion

        #region ITestFeatureHardwareConfiguration

        /// <summary>
        /// Both hardware members do nothing when Initialize ran without an instrument, since
        /// m_hwConfig then stays null.
        /// </summary>
        void ITestFeatureHardwareConfiguration.DoConfigureHwObject()
        {
            if (m_hwConfig != null)
            {
                m_hwConfig.DoConfigureHwObject();
            }
        }

        void ITestFeatureHardwareConfiguration.FillTmInfo(ITestBluePrintElement bluePrintElement, TestManagerComponentInfo testManagerComponentInfo)
        {
            if (m_hwConfig != null)
            {
                m_hwConfig.FillTmInfo(bluePrintElement, testManagerComponentInfo);
            }
        }
        #endregion

        // Reference to the work context 
        private readonly IWorkContext m_workContext;

        private readonly TransmissionDirection m_direction;

        /// <summary>
        /// List of TestApp dependency for a test feature (based on nodeID)
        /// </summary>
        private readonly IDictionary<ITestCanvasNodeId, IList<TestAppNodeDependencyInfo>> m_testAppNodeDependencyList;

        // Reference to the instrument costa data.
        private IComProtocolInstrument m_instrument;

        // Reference to Test construction service.
        private ITestConstructionService m_testConstructionService;

        // Test Setup.
        private ICtrlTestFeatureSetup m_setup;

        // Hardware configuration
        private ITestFeatureHardwareConfiguration m_hwConfig;

        // DbObjectData
        private IAttributedDbObject m_data;

        // AppContainer
        private ITestAppContainer m_appContainer;

        /// <summary>
        /// Set only in Initialize when an instrument is present; it gates AppContainerIfExposed.
        /// </summary>
        private bool m_isAppContainerExposed;

        // Immediate update flag.
        private bool m_isImmediateUpdate = true;

        // Instance Internal ID
        private int m_instanceOnInputID = 1;

        // TestFeatureOutputId
        private TFOutputId m_outputId;

        // Context of the TestFeature
        private DatabaseTypes.IDbObjectID m_context;

        // Reference to the parent notification handler.
        private ITSElementChangeNotificationHandler m_handler;

        /// <summary>
        /// Parent used by UpstreamConnectionPoint to search upward for a connection point.
        /// </summary>
        private ITestFeature m_parentElement;

        /// <summary>
        /// Fetched once in the constructor; GetObject, GetObjects and UpdateObjects all go through
        /// it.
        /// </summary>
        private IObjectProvider m_objectProvider;
    }
}
