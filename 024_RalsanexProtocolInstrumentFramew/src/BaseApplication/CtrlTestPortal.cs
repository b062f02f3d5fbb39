/*
 * Keeps track of which test template is current for a named test portal, and switches the template
 * engine from one template to another. The constructor wraps the database portal in an attributed
 * object with binary and text formatters. It registers the template-ID and reset-operation control
 * data with a state-control helper and adds the object to the shared indexer. A switch runs
 * through TestChangeAndDeactivate, InitializeEngineToDefault, Activate, storing the new ID, and
 * the end notification; subclasses supply the begin and end notifications. The current template is
 * handed out wrapped in an interceptor proxy, and loading saved data reuses
 * SetCurrentTestTemplate.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
	internal abstract class CtrlTestPortal : ActivatableCtrlBase, ICtrlTestPortalSetup, ISaveAndLoadElement
	{
		readonly DbTestPortal m_dbTestPortal;
		readonly ITestTemplateProvider m_testTemplateProvider;
		readonly ITestTemplateEngine m_testTemplateEngine;
		readonly IAttributedDbObject m_attributedTestPortal;
		readonly IWorkContext m_workContext;
		readonly string m_testName;
		readonly IStateControlHelper m_stateControlHelper;
		/// <summary>
		/// Wraps the portal's TestTemplateID. Its IsChangeAllowed result decides whether the
		/// template may be switched, and it holds "" whenever no template is active.
		/// </summary>
		readonly Protocol.Instrument.Database.CtrlData<string> m_ctrlDataTestTemplateID;
		readonly Protocol.Instrument.Database.CtrlData<OperationState> m_ctrlDataResetCurrentTestTemplateToFactoryDefaultOperation;
		/// <summary>
		/// Read and written only through ISaveAndLoadElement.IsImmediateUpdate; starts true.
		/// </summary>
		bool m_isImmediateUpdate = true;

		internal CtrlTestPortal(IDbTestPortal dbTestPortal,
																   ITestTemplateProvider testTemplateProvider,
																   ITestTemplateEngine testTemplateEngine,
																   IWorkContext workContext,
																   string testName)
		{
			Guard.ThrowIfParamNull(dbTestPortal, "dbTestPortal");
			Guard.ThrowIfParamNull(testTemplateProvider, "testTemplateProvider");
			Guard.ThrowIfParamNull(testTemplateEngine, "testTemplateEngine");
			Guard.ThrowIfParamNull(workContext, "workContext");

			// The cast means the portal must really be a DbTestPortal; any other IDbTestPortal
			// implementation throws InvalidCastException here.
			m_dbTestPortal = (DbTestPortal) dbTestPortal;
			m_testTemplateProvider = testTemplateProvider;
			m_testTemplateEngine = testTemplateEngine;
			m_workContext = workContext;
			m_testName = testName;

			// The same ID is given to the binary formatter and to the attributes, so both refer to
			// the portal under the test name.
			var dbObjectID = new DbObjectID(m_testName, "", "TestPortal");
			m_attributedTestPortal =
				new AttributedDbObject(
					dbTestPortal,
					new DbObjectAttributes(
						dbObjectID,
						new DbObjectFormatterPair(
							new DbTestPortalBinaryFormatter(
								new PrimitiveBinaryFormatterFactory(),
								dbObjectID),
							new DbTestPortalTextFormatter(
								new PrimitiveTextFormatterFactory()))));
			//BEGIN: State control management
			m_stateControlHelper = new StateControlHelper(
				new StateHandleObject(m_attributedTestPortal, ObjectState.Editable,
					ObjectState.Readonly, ObjectState.Editable), workContext);

			m_ctrlDataTestTemplateID = new Protocol.Instrument.Database.CtrlData<string>(m_dbTestPortal.TestTemplateID);
			// Each control data object is registered on its own with default state handling, so
			// state changes on the portal decide whether it may be changed.
			m_stateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(new List<Protocol.Instrument.Database.ICtrlDataState> { m_ctrlDataTestTemplateID });

			m_ctrlDataResetCurrentTestTemplateToFactoryDefaultOperation = new Protocol.Instrument.Database.CtrlData<OperationState>(m_dbTestPortal.ResetCurrentTestTemplateToFactoryDefaultOperation);
			m_stateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(new List<Protocol.Instrument.Database.ICtrlDataState> { m_ctrlDataResetCurrentTestTemplateToFactoryDefaultOperation });

			//END: State control management

			AddObjectToIndexer();
		}

		ICtrlTestTemplateSetup ICtrlTestPortalSetup.GetCurrentTestTemplate()
		{
			return ((ICtrlTestPortalSetup) this).GetCurrentTestTemplateTyped<ICtrlTestTemplateSetup>();
		}

		T ICtrlTestPortalSetup.GetCurrentTestTemplateTyped<T>()
		{
			// Throws when no template is active, for example before the first
			// SetCurrentTestTemplate or after switching to an empty ID.
			if (m_testTemplateEngine.TestTemplate == null)
			{
				Guard.Throw(new NullReferenceException("No active test template"));
			}

			var proxyFactory = WorkContext.Services.GetService<IProxyFactory>();
			
			// Wraps the engine's live template rather than a copy; the cast to T throws if the
			// template does not implement the requested interface.
			var get = proxyFactory.CreateInterfaceProxyWithTarget<T>((T)m_testTemplateEngine.TestTemplate, 
				 new[] { InterceptorType.Validator, default(InterceptorType), InterceptorType.InstrumentStateValidator, InterceptorType.NotifBundle },
				 ProxyGenerationHookType.CompleteCoverage, new Type[0]);
			return get;
		}

		void ICtrlTestPortalSetup.SetCurrentTestTemplate(string testTemplateID)
		{
			// The state check comes first, so a disallowed state throws even when the requested ID
			// equals the current one.
			if (!m_ctrlDataTestTemplateID.IsChangeAllowed())
			{
				Guard.Throw(new NonFatalInvalidOperationException("Current test state prevent changing the current test."));
			}

			// A null or empty ID is accepted and means "no template"; any other ID must be a key
			// of the provider's template list.
			if (!string.IsNullOrEmpty(testTemplateID) && !m_testTemplateProvider.TestTemplateList.ContainsKey(testTemplateID))
			{
				Guard.Throw(new ArgumentException("Test Template not present in the list"));
			}

			//Support horizontal switch only
			if (!TestChangeAndDeactivate(testTemplateID)) return;

			
			// For an empty ID the engine is left without a template after deactivation, and the
			// stored ID becomes empty below.
			if (!string.IsNullOrEmpty(testTemplateID))
			{
				InitializeEngineToDefault(m_testTemplateEngine, m_testTemplateProvider.TestTemplateList[testTemplateID]);

				m_testTemplateEngine.Activate();
			}

			// Set only after activation, so the stored ID matches a template that is running.
			m_ctrlDataTestTemplateID.Value = testTemplateID;
            DoEndChangingTestNotification();
		}

        void ICtrlTestPortalSetup.ResetCurrentTestTemplateToFactoryDefault()
        {
            // Does nothing, with no notifications, when no template is active.
            if (m_testTemplateEngine.TestTemplate != null)
            {
                if (!m_ctrlDataResetCurrentTestTemplateToFactoryDefaultOperation.IsChangeAllowed())
                {
                    Guard.Throw(new NonFatalInvalidOperationException("Current test state prevent the reset to factory default."));
                }

                // Read before deactivation because DeactivateTestTemplate sets the engine's
                // TestTemplate to null.
                string currentTestTemplateID = ((ICtrlTestTemplateSetup)m_testTemplateEngine.TestTemplate).ID.ObjectName; 

                DoBeginChangingTestNotification();
                DeactivateTestTemplate();
            
                // Builds a fresh instance from the provider's entry and initialises it to
                // defaults, which discards the current settings.
                InitializeEngineToDefault(m_testTemplateEngine, m_testTemplateProvider.TestTemplateList[currentTestTemplateID]);

                m_testTemplateEngine.Activate();

                // Restores the ID, which DeactivateTestTemplate cleared to "".
                m_ctrlDataTestTemplateID.Value = currentTestTemplateID;
                DoEndChangingTestNotification();
            }
        }

		IDbObjectID ICtrlTestPortalSetup.TestPortalID
		{
			get { return m_attributedTestPortal.Attributes.ID; }
		}

		protected IWorkContext WorkContext
		{
			get { return m_workContext; }
		}

		protected ITestTemplateProvider TestTemplateProvider
		{
			get { return m_testTemplateProvider; }
		}

		protected void SetTestTemplateID(string testTempalteID)
		{
			m_ctrlDataTestTemplateID.Value = testTempalteID;
		}

		/// <summary>
		/// Order matters: the engine is deactivated while it still holds the template, then the
		/// instance and the stored ID are cleared.
		/// </summary>
		protected virtual void DeactivateTestTemplate()
		{
			m_testTemplateEngine.Deactivate();
			m_testTemplateEngine.TestTemplate = null;
			m_ctrlDataTestTemplateID.Value = "";
		}

		protected static void InitializeEngineToDefault(ITestTemplateEngine engine, ITestTemplateFwk testTemplate)
		{
			// Each switch creates a new template instance bound to this engine, and InitToDefault
			// then runs on that instance.
			engine.TestTemplate = testTemplate.CreateInstance(engine);
			engine.InitToDefault();
		}

		/// <summary>
		/// Returns false only when the requested template is already active. In every other case
		/// the begin notification has been sent, so the caller must later send the end
		/// notification.
		/// </summary>
		protected bool TestChangeAndDeactivate(string newTestTemplateID)
		{
			if (m_testTemplateEngine.TestTemplate != null)
			{
				if (((ICtrlTestTemplateSetup)m_testTemplateEngine.TestTemplate).ID.ObjectName != newTestTemplateID)
				{
                    DoBeginChangingTestNotification();
					DeactivateTestTemplate();
				}
				else
				{
					return false;
				}
			}
			else
			{
                DoBeginChangingTestNotification();
			}

			return true;
		}

		protected internal ITestTemplateEngine CurrentTestTemplateEngine
		{
			get { return m_testTemplateEngine; }
		}

        protected abstract void DoBeginChangingTestNotification();

        protected abstract void DoEndChangingTestNotification();

		protected IAttributedDbObject ObjectData
		{
			get { return m_attributedTestPortal; }
		}

		protected string TestName
		{
			get { return m_testName; }
		}

		/// <summary>
		/// Counterpart of AddObjectToIndexer, which the constructor calls; it removes the entry by
		/// the portal's ID.
		/// </summary>
		protected internal void RemoveObjectFromIndexer()
		{
			((IDbObjectIndexer)m_workContext.Services.GetService<IInternalDbObjectIndexer>()).RemoveObjects(new[]{m_attributedTestPortal.Attributes.ID});
		}

		protected IStateControlHelper StateControlHelper
		{
			get { return m_stateControlHelper; }
		}

		protected bool TestTemplateChangesAllowed()
		{
			return m_ctrlDataTestTemplateID.IsChangeAllowed();
		}
		#region Save/Load Interface

		#region ISaveAndLoadElement Members

		/// <summary>
		/// Lists only the portal's own object; the template and the test-case handler are reported
		/// separately as sub-elements.
		/// </summary>
		IDictionary<IDbObjectID, IDbObjectTextFormatter> ISaveAndLoadElement.GetDbObjectIdAndFormatter()
		{
			return new Dictionary<IDbObjectID, IDbObjectTextFormatter>
					 {
						 {
							 m_attributedTestPortal.Attributes.ID, m_attributedTestPortal.Attributes.DbObjectFormatters.TextFormatter
							 }
					 };
		}

		IList<ISaveAndLoadElement> ISaveAndLoadElement.GetSubElement()
		{
			// When no template is active, the first entry is null, because casting null yields
			// null.
			return new List<ISaveAndLoadElement>
					 {
						 (ISaveAndLoadElement) m_testTemplateEngine.TestTemplate,
						 (ISaveAndLoadElement) m_workContext.Services.GetService<ITATestCaseHandlerFwk>()
					 };
		}

		void ISaveAndLoadElement.UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply)
		{
			// The loaded portal is looked up by this portal's ID, so a map without it throws
			// KeyNotFoundException.
			var remoteDbTestPortal = ((IDbTestPortal) mapOfValueToApply[m_attributedTestPortal.Attributes.ID]);

			((ICtrlTestPortalSetup) this).SetCurrentTestTemplate(remoteDbTestPortal.TestTemplateID.Value);
		}

		bool ISaveAndLoadElement.IsImmediateUpdate
		{
			get { return m_isImmediateUpdate; }
			set { m_isImmediateUpdate = value; }
		}

		/// <summary>
		/// The portal keeps no common data, so storing and retrieving do nothing.
		/// </summary>
		void ISaveAndLoadElement.StoreCommonData(IWhiteboardService storageService)
		{
		}

		void ISaveAndLoadElement.RetrieveCommonData(IWhiteboardService retrievalService)
		{
		}

		#endregion

		/// <summary>
		/// Called once, at the end of the constructor, after the attributed object exists.
		/// </summary>
		void AddObjectToIndexer()
		{
			 m_workContext.Services.GetService<IInternalDbObjectIndexer>().AddObject(m_attributedTestPortal);
		}

		#endregion
	}
}
