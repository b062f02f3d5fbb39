/*
 * Abstract base for a test template that ties a subclass's construction, indexing, hardware,
 * browser and persistence steps (the Do* members) to several framework interfaces through explicit
 * implementations, most of which only forward. It holds the template id, direction, engine,
 * notification object and an ordered load sequence of sub-elements that subclasses fill through
 * AddSaveAndLoadElementInLoadSequence. That one list serves as the sub-elements for save/load and
 * reporting, and as the source of state-control helpers for start/stop notification.
 * Candidate-test calls are forwarded to the engine: the candidate is returned wrapped in an
 * interceptor proxy, and a candidate with a different object name is rejected. ApplyTest switches
 * hardware configuration off while the subclass applies the test, then pushes this template to
 * hardware.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using System.Linq;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public abstract class TestTemplate : ActivatableCtrlBase, ITestTemplateFwk, ITSElementChangeNotificationHandler, ITestTemplate, ICtrlTestTemplateSetup, IBrowser, ISaveAndLoadElement, IReportElement
    {
        #region protected members

        /// <summary>
        /// Sub-elements in the order they were added. The list is created only by the full
        /// constructor, so it is null on objects built with the single-name constructor.
        /// </summary>
        private readonly List<ISaveAndLoadElement> m_ttLoadSequence;
        /// <summary>
        /// Created as DbObjectID("", testContext, name), so the global context starts empty until
        /// UpdateGlobalContext sets it.
        /// </summary>
        protected readonly DatabaseTypes.IDbObjectID m_id;
        private readonly TransmissionDirection m_direction;
        /// <summary>
        /// Set only after the subclass step returns, so an exception from DoAddTTObjectsToIndexer
        /// or DoRemoveTTObjectsFromIndexer leaves the flag unchanged.
        /// </summary>
        private bool m_objectsIncludedInIndexer;
        private readonly DatabaseTypes.IDbObject m_notificationObject;
        private IEngine m_engine;
        /// <summary>
        /// Filled lazily the first time RegisterForStartStopNotification finds it empty, then
        /// reused for every later register and unregister.
        /// </summary>
        private readonly IList<IStateControlHelper> m_listOfStateObserver;
        private bool m_isImmediateUpdate = true;

        #endregion protected members
        #region public properties

        public abstract bool UsesCentralizedErrorInjection { get; }

        #endregion public properties
        #region protected abstract methods

        protected abstract DatabaseTypes.IDbObjectID DoGetDefaultInjectionID();
        protected abstract TestTemplate DoCreateInstance(IEngine engine);
        protected abstract void DoCreateTF();
        protected abstract void DoCreateTTHelper();
        protected abstract bool DoIsTemplateSupported();
        protected abstract void DoCreateTTSubElementLoadSequence();
        protected abstract void DoCreateTFInterconnect();
        protected abstract void DoSetDefaultValues();
        protected abstract void DoAddTTObjectsToIndexer();
        protected abstract void DoRemoveTTObjectsFromIndexer();
        protected abstract void DoInitializeHardwareConfig();
        protected abstract void DoCreateBrowsers();
        protected abstract void DoAddDbObjectIdAndFormatterTo(
            Dictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObjectTextFormatter> dictionary);
        protected abstract void DoPropagateChanges(ITestSetupElement element);
        protected abstract void DoApplyTest(ITestTemplateFwk testTemplateToApply);
        protected abstract void DoDisposeTF();
        protected abstract void AddLocalStateControlHelper(IList<IStateControlHelper> listOfStateObserver);
        protected abstract bool DoMustRestartIfPossible();
        protected abstract void DoStoreCommonData(IWhiteboardService storageService);
        protected abstract void DoRetrieveCommonData(IWhiteboardService retrievalService);

        #endregion protected abstract methods

        public abstract void UpdateValue(Dictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObject> mapOfValueToApply);

        #region ITestTemplateFwk methods

        ITestTemplateFwk ITestTemplateFwk.CreateInstance(IEngine engine)
        {
            return DoCreateInstance(engine);
        }

        void ITestTemplateFwk.SetDefaultValues()
        {
            DoSetDefaultValues();
        }

        void ITestTemplateFwk.CreateTF()
        {
            DoCreateTF();
        }

        void ITestTemplateFwk.CreateTTSubElementLoadSequence()
        {
            DoCreateTTSubElementLoadSequence();
        }

        void ITestTemplateFwk.CreateTFInterconnect()
        {
            DoCreateTFInterconnect();
        }

        void ITestTemplateFwk.AddTTObjectsToIndexer()
        {
            DoAddTTObjectsToIndexer();
            // Marks the objects as indexed only once the subclass step has completed.
            m_objectsIncludedInIndexer = true;
        }

        void ITestTemplateFwk.RemoveTTObjectsFromIndexer()
        {
            DoRemoveTTObjectsFromIndexer();
            m_objectsIncludedInIndexer = false;
        }

        void ITestTemplateFwk.InitializeHardwareConfig()
        {
            DoInitializeHardwareConfig();
        }

        void ITestTemplateFwk.CreateBrowsers()
        {
            DoCreateBrowsers();
        }

        void ITestTemplateFwk.CreateTTHelper()
        {
            DoCreateTTHelper();
        }

        void ITestTemplateFwk.DisposeTF()
        {
            DoDisposeTF();
        }

        /// <summary>
        /// Returns the live list rather than a copy, so a caller that adds to it changes this
        /// template's load order.
        /// </summary>
        IList<ISaveAndLoadElement> ITestTemplate.TTLoadSequence => m_ttLoadSequence;
        ITestConstructionService ITestTemplateFwk.TestConstructionService { get; set; }
        IWorkContext ITestTemplateFwk.WorkContext { get; set; }
        Protocol.Instrument.Def.Interop.IComProtocolInstrument ITestTemplateFwk.Instrument { get; set; }

        bool ITestTemplateFwk.IsActivated
        {
            get { return IsActivated; }
            set { IsActivated = value; }
        }

        /// <summary>
        /// Always true for templates built on this base.
        /// </summary>
        bool ITestTemplateFwk.HasTestFeatureList => true;

        void ITestTemplateFwk.PropagateChanges(ITestSetupElement element)
        {
            DoPropagateChanges(element);
        }

        /// <summary>
        /// Hardware configuration is turned off while the subclass applies the test, then turned
        /// back on before the engine pushes this template to hardware. If DoApplyTest throws, it
        /// is turned back on and the exception propagates.
        /// </summary>
        void ITestTemplateFwk.ApplyTest(ITestTemplateFwk testTemplateToApply)
        {
            m_engine.EnableHardwareConfiguration = false;
            try
            {
                DoApplyTest(testTemplateToApply);
            }
            finally
            {
                m_engine.EnableHardwareConfiguration = true;
            }
            // Runs only when DoApplyTest did not throw. The engine is given this template, not the
            // argument, which is only passed to DoApplyTest.
            m_engine.ApplyTestToHardware(this);
        }

        /// <summary>
        /// The cast to the concrete DbObjectID holds because the constructor always creates one.
        /// Features initialized earlier keep the old global context, because InitializeTestFeature
        /// copies the value into a new id at call time.
        /// </summary>
        void ITestTemplateFwk.UpdateGlobalContext(string newGlobalContext)
        {
            ((DatabaseTypes.DbObjectID) m_id).GlobalContext = newGlobalContext;
        }

        DatabaseTypes.IDbObjectID ITestTemplateFwk.GetDefaultInjectionID()
        {
            return DoGetDefaultInjectionID();
        }

        bool ITestTemplateFwk.IsTemplateSupported()
        {
            return DoIsTemplateSupported();
        }

        bool ITestTemplateFwk.MustRestartTestIfPossible()
        {
            return DoMustRestartIfPossible();
        }

        DatabaseTypes.IDbObject ITestTemplateFwk.NotificationObject => m_notificationObject;

        void ITestTemplateFwk.RegisterForStartStopNotification()
        {
            // The cache is built once: the subclass's own helpers first, then the non-null
            // StateControlHelper of each ITestFeature in the load sequence. A feature whose Setup
            // is not an ICtrlTestFeatureSetupFwk throws InvalidCastException.
            if (m_listOfStateObserver.Count == 0)
            {
                AddLocalStateControlHelper(m_listOfStateObserver);

                foreach (ISaveAndLoadElement element in m_ttLoadSequence)
                {
                    if (element is ITestFeature)
                    {
                        IStateControlHelper stateControlHelper =
                            ((ICtrlTestFeatureSetupFwk)((ITestFeature)element).Setup).StateControlHelper;
                        if (stateControlHelper != null)
                            m_listOfStateObserver.Add(stateControlHelper);
                    }
                }
            }

            // Every cached helper is registered on each call, including calls after the first.
            IStartStopNotificationRegistrer startStopNotification = WorkContext.Services.GetService<IStartStopNotificationRegistrer>();
            foreach (IStateControlHelper helper in m_listOfStateObserver)
            {
                startStopNotification.RegisterForNotification(helper);
            }
        }

        void ITestTemplateFwk.UnregisterForStartStopNotification()
        {
            // If registration never ran, the cached list is empty and this loop does nothing.
            IStartStopNotificationRegistrer startStopNotification = WorkContext.Services.GetService<IStartStopNotificationRegistrer>();
            foreach (IStateControlHelper helper in m_listOfStateObserver)
            {
                startStopNotification.UnregisterForNotification(helper);
            }
        }

        IEngine ITestTemplateFwk.Engine
        {
            get { return m_engine; }
            set { m_engine = value; }
        }

        bool ITestTemplateFwk.ObjectsIncludedInIndexer => m_objectsIncludedInIndexer;

        #endregion ITestTemplateFwk methods
        #region ITSElementChangeNotificationHandler methods

        void ITSElementChangeNotificationHandler.NotifyTSElement(ITestSetupElement referenceCaller)
        {
            // InitializeTestFeature registers this template as the notification handler, so
            // feature notifications reach the engine through this forward.
            m_engine.NotifyTSElement(referenceCaller);
        }

        #endregion ITSElementChangeNotificationHandler methods
        #region ITestTemplate methods

        DatabaseTypes.IDbObjectID Protocol.Instrument.FrameworkTypes.TestSetup.ICtrlTestTemplateSetup.ID => m_id;

        /// <summary>
        /// Goes through the generic overload with T = ICtrlTestTemplateSetup, so this result is
        /// proxied as well.
        /// </summary>
        ICtrlTestTemplateSetup ICtrlTestTemplateSetup.GetCandidateTest()
        {
            return ((ICtrlTestTemplateSetup)this).GetCandidateTestTyped<ICtrlTestTemplateSetup>();
        }

        /// <summary>
        /// Wraps the engine's candidate in a proxy with validation, API lock (default(InterceptorType)),
        /// instrument-state and notification-bundle interceptors, so calls on the candidate go through those checks.
        /// </summary>
        T ICtrlTestTemplateSetup.GetCandidateTestTyped<T>()
        {
            IProxyFactory proxyFactory = WorkContext.Services.GetService<IProxyFactory>();

            // The engine must also implement ICtrlTestTemplateSetup for this cast. The proxy
            // targets the engine's candidate and adds no extra interfaces, as the empty Type array
            // shows.
            return proxyFactory.CreateInterfaceProxyWithTarget<T>
                (((ICtrlTestTemplateSetup)m_engine).GetCandidateTestTyped<T>(),
                new[] { InterceptorType.Validator, default(InterceptorType), InterceptorType.InstrumentStateValidator, InterceptorType.NotifBundle },
                ProxyGenerationHookType.CompleteCoverage, new Type[0]);
        }

        void ICtrlTestTemplateSetup.ApplyCandidateTest(ICtrlTestTemplateSetup testTemplateToApply)
        {
            // A null candidate is ignored rather than rejected.
            if (testTemplateToApply == null)
                return;

            // Only ObjectName is compared, so a candidate that differs just in its contexts
            // passes; a template named "A" given a candidate named "B" throws
            // NotSupportedException.
            bool test = m_id.ObjectName != testTemplateToApply.ID.ObjectName;
            Guard.ThrowIfTrue(test, new NotSupportedException("Not allowed to modify the test template type !!"));

            ((ICtrlTestTemplateSetup)m_engine).ApplyCandidateTest(testTemplateToApply);
        }

        void ICtrlTestTemplateSetup.CancelCandidateTest(ICtrlTestTemplateSetup testTemplateToCancel)
        {
            // A null candidate is ignored; any other is forwarded with no name check.
            if (testTemplateToCancel == null)
                return;

            ((ICtrlTestTemplateSetup)m_engine).CancelCandidateTest(testTemplateToCancel);
        }

        #endregion ITestTemplate methods

        /// <summary>
        /// Uses an empty test context and Tx. It leaves the load sequence, observer list, engine,
        /// notification object and work context unset.
        /// </summary>
        protected TestTemplate(string testTemplateName) : this(testTemplateName, "", TransmissionDirection.Tx)
        {
        }

        /// <summary>
        /// The direction is stored before the name check; a null or empty name throws
        /// ArgumentException through Guard.
        /// </summary>
        private TestTemplate(string testTemplateName, string testTemplateInTestContext, TransmissionDirection direction)
        {
            m_direction = direction;
            if (string.IsNullOrEmpty(testTemplateName))
            {
                Guard.Throw(new ArgumentException("Received an empty string as the testTemplateName"));
            }
            m_id = new DatabaseTypes.DbObjectID("", testTemplateInTestContext, testTemplateName);
        }

        /// <summary>
        /// The private constructor runs first, so the name is validated before the lists are
        /// created and the engine and work context are stored.
        /// </summary>
        protected TestTemplate(string testTemplateName, DatabaseTypes.IDbObject notificationObject, IEngine engine, string testTemplateInTestContext, TransmissionDirection direction, IWorkContext workContext) : this(testTemplateName, testTemplateInTestContext, direction)
        {
            m_ttLoadSequence = new List<ISaveAndLoadElement>();
            m_listOfStateObserver = new List<IStateControlHelper>();
            m_notificationObject = notificationObject;
            m_engine = engine;
            WorkContext = workContext;
        }

        /// <summary>
        /// Same as the full constructor with the direction fixed to Tx.
        /// </summary>
        protected TestTemplate(string testTemplateName, DatabaseTypes.IDbObject notificationObject, IEngine engine, string testTemplateInTestContext, IWorkContext workContext)
            : this(testTemplateName, notificationObject, engine, testTemplateInTestContext, TransmissionDirection.Tx, workContext)
        {
        }

        /// <summary>
        /// Backed by the explicit ITestTemplateFwk auto-property, so the protected and interface
        /// views share one value.
        /// </summary>
        protected IWorkContext WorkContext
        {
            get { return ((ITestTemplateFwk)this).WorkContext; }
            set { ((ITestTemplateFwk)this).WorkContext = value; }
        }

        protected Protocol.Instrument.Def.Interop.IComProtocolInstrument Instrument
        {
            get { return ((ITestTemplateFwk)this).Instrument; }
            set { ((ITestTemplateFwk)this).Instrument = value; }
        }

        protected TransmissionDirection Direction => m_direction;

        /// <summary>
        /// The feature gets a fresh output id, a context made of the template's current global
        /// context plus inTestContext with an empty object name, the template's Instrument and
        /// construction service as they stand at call time, and input instance 1. Initialize runs
        /// only after all of these are set. Registering this template as handler and setting the
        /// parent happen last. The feature is not added to the load sequence here.
        /// </summary>
        protected void InitializeTestFeature(string inTestContext, ITestFeature testFeature, ITestFeature testFeatureParent)
        {
            ITestFeatureFwk testFeatureFwk = (ITestFeatureFwk)testFeature;

            testFeatureFwk.ID = new TFOutputId();
            testFeatureFwk.Context = new DatabaseTypes.DbObjectID(m_id.GlobalContext, inTestContext, "");
            testFeatureFwk.Instrument = ((ITestTemplateFwk)this).Instrument;
            testFeatureFwk.InstanceOnInputID = 1;
            testFeatureFwk.SetTestConstructionService(((ITestTemplateFwk) this).TestConstructionService);
            testFeatureFwk.Initialize();
            testFeatureFwk.RegisterNotificationHandler(this);

            testFeature.ParentElement = testFeatureParent;
        }

        protected void InitializeTestFeature(ITestFeature testFeature, ITestFeature testFeatureParent)
        {
            // Uses an empty test context for the feature.
            InitializeTestFeature("", testFeature, testFeatureParent);
        }

        protected void AddSaveAndLoadElementInLoadSequence(ISaveAndLoadElement saveAndLoadElement)
        {
            // Null is rejected; duplicates are accepted, and the order of calls becomes the load
            // order.
            Guard.ThrowIfParamNull(saveAndLoadElement, "saveAndLoadElement");
            m_ttLoadSequence.Add(saveAndLoadElement);
        }

        IDictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObjectTextFormatter> ISaveAndLoadElement.GetDbObjectIdAndFormatter()
        {
            // A new dictionary on every call, filled entirely by the subclass.
            Dictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObjectTextFormatter> map = new Dictionary<DatabaseTypes.IDbObjectID, DatabaseTypes.IDbObjectTextFormatter>();
            DoAddDbObjectIdAndFormatterTo(map);
            return map;
        }

        IList<ISaveAndLoadElement> ISaveAndLoadElement.GetSubElement() => GetSubElements<ISaveAndLoadElement>();

        bool ISaveAndLoadElement.IsImmediateUpdate
        {
            get => m_isImmediateUpdate;
            set => m_isImmediateUpdate = value;
        }

        void ISaveAndLoadElement.StoreCommonData(IWhiteboardService storageService)
        {
            DoStoreCommonData(storageService);
        }

        void ISaveAndLoadElement.RetrieveCommonData(IWhiteboardService retrievalService)
        {
            DoRetrieveCommonData(retrievalService);
        }

        IList<DatabaseTypes.IDbObjectID> IReportElement.GetReportDbObjectIds()
        {
            // Templates report no database object ids of their own, only through their
            // sub-elements.
            return new List<DatabaseTypes.IDbObjectID>();
        }

        IList<IReportElement> IReportElement.GetReportSubElement() => GetSubElements<IReportElement>();

        private IList<T> GetSubElements<T>()
        {
            // Each load-sequence element is cast to T into a new list; an element that does not
            // implement T throws InvalidCastException when the list is built.
            return m_ttLoadSequence.Select(element => (T)element).ToList();
        }
    }
}
