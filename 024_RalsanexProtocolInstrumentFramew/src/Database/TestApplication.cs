/*
 * Base for a test application that owns a set of database objects. Subclasses build IDs with
 * CreateObjectIDFor, register attribute-only objects and full attributed objects, and give each ID
 * a category. AddObjectsToIndexer sends the first kind to the external indexer and the second kind
 * to the internal one; RemoveObjectsFromIndexer, which Dispose also runs, takes them back out.
 * CreateProxy wraps targets in interceptors, records error-injection IDs for indexing, and
 * activates activation-aware proxies. The category map decides which IDs are offered for save/load
 * and reporting, and UpdateValue writes loaded values back through the object provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public abstract class TestApplication : MarshalByRefObject, ITestApplication, ISaveAndLoadElement, IReportElement
    {
        /// <summary>
        /// Separators used in generated object names. The name separator goes between the
        /// application name and the object name, the index separator goes before an index, and the
        /// underscore goes before the instance number when several instances share a node.
        /// </summary>
        private const char TestAppObjectNameSeparator = '\u00A7';
        private const char TestAppObjectIndexSeparator = '\u00B6';
        private const char TestAppOnSameNodeSeparator = '_';

        private readonly IWorkContext m_workContext;
        /// <summary>
        /// Objects known only by their attributes; these go to the external indexer.
        /// </summary>
        private readonly Dictionary<IDbObjectID, IDbObjectAttributes> m_objectAttributesDictionary;
        /// <summary>
        /// Full objects that carry their own attributes, keyed by Attributes.ID; these go to the
        /// internal indexer.
        /// </summary>
        private readonly Dictionary<IDbObjectID, IAttributedDbObject> m_attributedObjectDictionary;
        /// <summary>
        /// Category of each ID. Save/load lookups index this map directly, so every registered ID
        /// needs an entry.
        /// </summary>
        private readonly Dictionary<IDbObjectID, ObjectCategoryContainer> m_idToCategoryMapping;
        /// <summary>
        /// IDs of error-injection targets seen by CreateProxy.
        /// </summary>
        private readonly HashSet<IDbObjectID> m_dbBaseInjectionIdList;
        /// <summary>
        /// Activation-aware proxies activated by CreateProxy and deactivated by Dispose.
        /// </summary>
        private readonly List<IActivationAware> m_controllers;
        /// <summary>
        /// True between AddObjectsToIndexer and RemoveObjectsFromIndexer; it guards both calls
        /// against repeats.
        /// </summary>
        private bool m_objectsAddedToIndexer;
        /// <summary>
        /// Identity of the application: the given global and in-test contexts, with the application
        /// name as the object name.
        /// </summary>
        private readonly IDbObjectID m_contextualName;
        private readonly int m_testAppInstance;
        private readonly TransmissionDirection m_direction;
        private bool m_isImmediateUpdate;
        private readonly IProxyFactory m_proxyFactory;
        private const string CandidateSuffix = ".Candidate";
        private readonly bool m_multipleInstancesOnSameNode;

        protected TestApplication(IWorkContext workContext, IDbObjectID testAppContext, String testAppName, int testAppInstance, TransmissionDirection direction) : this(workContext, testAppContext, testAppName, testAppInstance, false, direction) { }
        protected TestApplication(IWorkContext workContext, IDbObjectID testAppContext, String testAppName, TransmissionDirection direction) : this(workContext, testAppContext, testAppName, 0, direction) { }
        protected TestApplication(IWorkContext workContext, IDbObjectID testAppContext, String testAppName, int testAppInstance, bool multipleInstancesOnSameNode, TransmissionDirection direction)
        {
            m_isImmediateUpdate = false;
            m_workContext = workContext;
            // The proxy factory is fetched only once, here, so it must already be available in the
            // services when the application is built.
            m_proxyFactory = m_workContext.Services.GetService<IProxyFactory>();
            m_objectAttributesDictionary = new Dictionary<IDbObjectID, IDbObjectAttributes>();
            m_attributedObjectDictionary = new Dictionary<IDbObjectID, IAttributedDbObject>();
            m_idToCategoryMapping = new Dictionary<IDbObjectID, ObjectCategoryContainer>();
            m_dbBaseInjectionIdList = new HashSet<IDbObjectID>();
            m_controllers = new List<IActivationAware>();
            m_direction = direction;
            m_multipleInstancesOnSameNode = multipleInstancesOnSameNode;
            m_testAppInstance = testAppInstance;
            m_contextualName = new DbObjectID(testAppContext.GlobalContext, testAppContext.InTestContext, testAppName);
        }

        protected IWorkContext WorkContext
        {
            get { return m_workContext; }
        }

       
        /// <summary>
        /// Returns null rather than throwing for an unknown ID.
        /// </summary>
        protected IAttributedDbObject GetAttributedObject(IDbObjectID objectID)
        {
            if (!m_attributedObjectDictionary.ContainsKey(objectID))
            {
                return null;
            }

            return m_attributedObjectDictionary[objectID];
        }

        protected void RegisterObjectAttributes(IDbObjectAttributes objectAttributes)
        {
            Guard.ThrowIfTrue(objectAttributes == null, new ArgumentNullException("objectAttributes"));
            // Dictionary.Add throws ArgumentException if the same ID is registered twice.
            m_objectAttributesDictionary.Add(objectAttributes.ID, objectAttributes);
        }

        protected void RegisterObject(IAttributedDbObject attributedDbObject)
        {
            Guard.ThrowIfTrue(attributedDbObject == null, new ArgumentNullException("attributedDbObject"));
            // Keyed by the object's own Attributes.ID, so Attributes must be set before the object
            // is registered.
            m_attributedObjectDictionary.Add(attributedDbObject.Attributes.ID, attributedDbObject);
        }

        protected void SetObjectCategory(IDbObjectID objId, ObjectCategoryContainer categorySpec)
        {
            // As with registration, a second category for the same ID throws. A category may also
            // be given to an ID that is never registered, and that ID then still appears in
            // reporting.
            m_idToCategoryMapping.Add(objId, categorySpec);
        }

        /// <summary>
        /// CreateProxy reaches this overload because its T is only known to be a class. Objects
        /// that are not IActivationAware are neither activated nor tracked.
        /// </summary>
        void RegisterController(object controller)
        {
            IActivationAware activationAware = controller as IActivationAware;
            if (activationAware != null)
            {
                RegisterController(activationAware);
            }
        }

        void RegisterController(IActivationAware controller)
        {
            controller.IsActivated = true;
            m_controllers.Add(controller);
        }
        
        /// <summary>
        /// Example: application name App, instance 1 and multipleInstancesOnSameNode true give the
        /// object name App_2 + name separator + objectName, and 0 is passed to BuildTmContext.
        /// Without that flag the name is App + separator + objectName, and 1 is passed.
        /// </summary>
        protected IDbObjectID CreateObjectIDFor(String objectName)
        {
            IDbObjectID dbObjectId = new DbObjectID(m_contextualName.GlobalContext,
                                                    TestSetupUtility.BuildTmContext(m_contextualName.InTestContext,m_multipleInstancesOnSameNode? 0: m_testAppInstance),
                                                    FormatMultipleTestAppName(m_contextualName.ObjectName) +
                                                    TestAppObjectNameSeparator + objectName);
            return dbObjectId;
        }

        /// <summary>
        /// Same as the one-argument form, with the index separator and the index added at the end.
        /// </summary>
        protected IDbObjectID CreateObjectIDFor(String objectName, String index)
        {
            IDbObjectID dbObjectId = new DbObjectID(m_contextualName.GlobalContext,
                                                    TestSetupUtility.BuildTmContext(m_contextualName.InTestContext, m_multipleInstancesOnSameNode? 0 : m_testAppInstance),
                                                    FormatMultipleTestAppName(m_contextualName.ObjectName) +
                                                    TestAppObjectNameSeparator + objectName +
                                                    TestAppObjectIndexSeparator + index);
            return dbObjectId;
        }

        protected virtual void PostUpdateValue() { } 

        private string FormatMultipleTestAppName(string testAppName)
        {
            string name = testAppName;
            if(m_multipleInstancesOnSameNode)
            {
                name = name + TestAppOnSameNodeSeparator;
                // The suffix is one-based: instance 0 becomes _1, and instance 2 becomes _3.
                name = name +(m_testAppInstance+1).ToString();
            }
            return name;
        }

        #region ITestApplication Members

        TransmissionDirection ITestApplication.Direction
        {
            get { return m_direction; }
        }

        /// <summary>
        /// Objects registered after this call are not indexed until the next call. A second call
        /// before RemoveObjectsFromIndexer does nothing: the indexer refuses an object already in
        /// the test (a node created on the instrument is indexed, then its template's objects).
        /// </summary>
        void ITestApplication.AddObjectsToIndexer()
        {
            if (m_objectsAddedToIndexer)
            {
                return;
            }
            IExternalDbObjectIndexer externalIndexer = WorkContext.Services.GetService<IExternalDbObjectIndexer>();
            IInternalDbObjectIndexer internalIndexer = WorkContext.Services.GetService<IInternalDbObjectIndexer>();
            foreach (var objectAttributes in m_objectAttributesDictionary)
            {
                externalIndexer.AddObject(objectAttributes.Key, objectAttributes.Value);
                // An error-injection ID is registered only when it also names an attribute-only
                // object. An ID that CreateProxy recorded without such an entry is not registered
                // here.
                if(m_dbBaseInjectionIdList.Contains(objectAttributes.Key))
                {
                   ICentralizedErrorInjectionCtrlFwk errorInjectionCtrl = WorkContext.Services.GetService<ICentralizedErrorInjectionCtrlFwk>();
                   errorInjectionCtrl.RegisterErrorInjectionId(objectAttributes.Key);
                }
            }
            foreach (var attributedObject in m_attributedObjectDictionary)
            {
                internalIndexer.AddObject(attributedObject.Value);
            }
            m_objectsAddedToIndexer = true;
        }

        void ITestApplication.RemoveObjectsFromIndexer()
        {
            if (m_objectsAddedToIndexer)
            {
                IExternalDbObjectIndexer externalIndexer = WorkContext.Services.GetService<IExternalDbObjectIndexer>();
                IInternalDbObjectIndexer internalIndexer = WorkContext.Services.GetService<IInternalDbObjectIndexer>();
                // The keys are copied into arrays so that each indexer receives all of its IDs in
                // one batch call.
                IDbObjectID[] externalObjects = new IDbObjectID[m_objectAttributesDictionary.Count];
                m_objectAttributesDictionary.Keys.CopyTo(externalObjects, 0);
                externalIndexer.RemoveObjects(externalObjects);
                IDbObjectID[] internalObjects = new IDbObjectID[m_attributedObjectDictionary.Count];
                m_attributedObjectDictionary.Keys.CopyTo(internalObjects, 0);
                internalIndexer.RemoveObjects(internalObjects);
                m_objectsAddedToIndexer = false;
                // Every recorded error-injection ID is unregistered here, whether or not it had an
                // attribute entry.
                foreach (var dbObjectId in m_dbBaseInjectionIdList)
                {
                    ICentralizedErrorInjectionCtrlFwk errorInjectionCtrl = WorkContext.Services.GetService<ICentralizedErrorInjectionCtrlFwk>(); 
                    errorInjectionCtrl.UnregisterErrorInjectionId(dbObjectId);
                }
            }
        }

		String ITestApplication.Name
        {
            get { return m_contextualName.ObjectName; }
        }

		int ITestApplication.Instance
		{
			get { return m_testAppInstance; }
		}


        public T CreateProxy<T>(T targetObject) where T : class
        {
            // Error-injection targets are recorded by their ObjectID before proxying; the set
            // ignores duplicates.
            DbBaseInjectionCtrl errorInjectionObject = targetObject as DbBaseInjectionCtrl;
            if(errorInjectionObject != null)
            {
                m_dbBaseInjectionIdList.Add(errorInjectionObject.ObjectID);
            }

            InterceptorType[] interceptors;
            // Targets implementing IBrowser get Validator, the enum default and NotifBundle. All
            // other targets also get InstrumentStateValidator and InstrumentModifier, in the
            // listed order.
            bool interceptorInstrumentStateValidator = (targetObject as IBrowser == null) ? true : false;
    
            if (interceptorInstrumentStateValidator)
            {
                interceptors = new InterceptorType[]{InterceptorType.Validator,
                                                    default(InterceptorType),
                                                    InterceptorType.InstrumentStateValidator,
                                                    InterceptorType.NotifBundle,
                                                    InterceptorType.InstrumentModifier};
            }
            else
            {
                interceptors = new InterceptorType[]{InterceptorType.Validator,
                                                    default(InterceptorType),
                                                    InterceptorType.NotifBundle};
            }
            // Interface proxy over the target, with the complete-coverage hook and no extra
            // interfaces. Its activation flag is then set and tracked so that Dispose can clear
            // it.
            T proxiedObject = m_proxyFactory.CreateInterfaceProxyWithTarget<T>(targetObject, interceptors, ProxyGenerationHookType.CompleteCoverage, new Type[0]);
            RegisterController(proxiedObject);
            return proxiedObject;
        }

        void ITestApplication.UpdatePosition(PositionContainer positionContainer)
        {
            // The same container instance is assigned to the attributes of every object of both
            // kinds.
            foreach (var attributedObject in m_attributedObjectDictionary)
            {
                attributedObject.Value.Attributes.PositionContainer = positionContainer;
            }
            foreach (var objectAttribute in m_objectAttributesDictionary)
            {
                objectAttribute.Value.PositionContainer = positionContainer;
            }
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Objects leave the indexers first, then every tracked proxy is deactivated. The
        /// controller list is not cleared, so a second Dispose repeats only the deactivation,
        /// because removal is skipped once the flag is false.
        /// </summary>
        public virtual void Dispose()
        {
            ((ITestApplication)this).RemoveObjectsFromIndexer();
            foreach (IActivationAware controller in m_controllers)
            {
                controller.IsActivated = false;
            }
        }

        #endregion

        #region ISaveAndLoadElement Members

        IDictionary<IDbObjectID, IDbObjectTextFormatter> ISaveAndLoadElement.GetDbObjectIdAndFormatter()
        {
            IDictionary<IDbObjectID, IDbObjectTextFormatter> mapOfTextFormatter = new Dictionary<IDbObjectID, IDbObjectTextFormatter>();

            foreach (KeyValuePair<IDbObjectID, IDbObjectAttributes> item in m_objectAttributesDictionary)
            {
                // Indexing the category map throws KeyNotFoundException for an ID without a
                // category. Only IDs marked Include contribute their text formatter.
                if (m_idToCategoryMapping[item.Key].IncludedInSaveAndLoad == SaveAndLoadCapability.Include)
                    mapOfTextFormatter.Add(item.Key, item.Value.DbObjectFormatters.TextFormatter);
            }

            foreach (KeyValuePair<IDbObjectID, IAttributedDbObject> item in m_attributedObjectDictionary)
            {
                if (m_idToCategoryMapping[item.Key].IncludedInSaveAndLoad == SaveAndLoadCapability.Include)
                   mapOfTextFormatter.Add(item.Key, item.Value.Attributes.DbObjectFormatters.TextFormatter);
            }
            return mapOfTextFormatter;
        }

        IList<ISaveAndLoadElement> ISaveAndLoadElement.GetSubElement()
        {
            return new List<ISaveAndLoadElement>();
        }

        void ISaveAndLoadElement.UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply)
        {
            IObjectProvider objectProvider = WorkContext.Services.GetService<IObjectProvider>();
            foreach (KeyValuePair<IDbObjectID, IDbObject> item in mapOfValueToApply)
            {
                IDbObjectID objectId = item.Key;
                // Candidate IDs are mapped back to their base by cutting everything from the first
                // occurrence of the suffix onward. So the global context Ctx.Candidate becomes
                // Ctx, and Ctx.Candidate.X also becomes Ctx.
                if(objectId.GlobalContext.Contains(CandidateSuffix))
                {
                    String globalContext = objectId.GlobalContext.Remove(objectId.GlobalContext.IndexOf(CandidateSuffix));
                    objectId = new DbObjectID(globalContext , item.Key.InTestContext , item.Key.ObjectName);
                }
                // Values are copied without states. PostUpdateValue runs once after all items,
                // even for an empty map.
                objectProvider.UpdateCopy(objectId, item.Value, DbSerializationConfiguration.WithoutStates);
            }
            PostUpdateValue();
        }

        bool ISaveAndLoadElement.IsImmediateUpdate
        {
            get { return m_isImmediateUpdate; }
            set { m_isImmediateUpdate = value; }
        }

        void ISaveAndLoadElement.StoreCommonData(IWhiteboardService storageService) { DoStoreCommonData(storageService); }

        protected virtual void DoStoreCommonData(IWhiteboardService storageService) { }


        void ISaveAndLoadElement.RetrieveCommonData(IWhiteboardService retrievalService) { DoRetrieveCommonData(retrievalService); }

        protected virtual void DoRetrieveCommonData(IWhiteboardService retrievalService) { }

        #endregion

        #region IReportElement Members

        IList<IDbObjectID> IReportElement.GetReportDbObjectIds()
        {
            // Driven by the category map alone, so an ID whose category includes reporting is
            // listed even if no object with that ID was registered.
            IEnumerable<IDbObjectID> dbObjectIds = from pair in m_idToCategoryMapping where pair.Value.IncludedInReporting == ReportingCapability.Include select pair.Key;
            List<IDbObjectID> listIds = new List<IDbObjectID>(dbObjectIds.ToArray());
            return listIds;
        }

        IList<IReportElement> IReportElement.GetReportSubElement()
        {
            return new List<IReportElement>();
        }
        #endregion
    }
}
