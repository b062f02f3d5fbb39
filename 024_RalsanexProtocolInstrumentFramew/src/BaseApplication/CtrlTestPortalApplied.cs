/*
 * Acts as the live test portal: the constructor resolves shared services, builds the test case
 * handler and module inventory, and registers them for indexing, periodic saving and reporting.
 * Editing works on a copy: GetCandidateTest deep-copies this portal's data into a
 * CtrlTestPortalCandidate with its own template engine, and ApplyCandidateTest later pushes that
 * candidate's template into CurrentTestTemplateEngine during a busy period and then discards the
 * candidate. SetTestSetup must be called before ApplyCandidateTest or DeactivateTestTemplate,
 * because both use m_testSetup. Dispose undoes the constructor's notification registration,
 * handler synchronization and indexer entries.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using IDatabaseFactory = Ralsanex.Protocol.Instrument.Framework.Database.IDatabaseFactory;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
	internal class CtrlTestPortalApplied : CtrlTestPortal, ICtrlTestPortal, IDisposable, ITestSetupInitialization, IReportElement
	{
		internal CtrlTestPortalApplied(IDbTestPortal dbTestPortal, IObjectShipmentManager shipmentManager, IWorkContext workContext, string testName, ITestTemplateProvider testTemplateProvider, ITestTemplateEngine testTemplateEngine)
			: base(dbTestPortal, testTemplateProvider, testTemplateEngine, workContext, testName)
		{
			// Initialize private members
			Guard.ThrowIfParamNull(shipmentManager, "shipmentManager");
			m_shipmentManager = shipmentManager;
			// These services are resolved once and cached in readonly fields, so later service
			// replacements are not seen by this instance.
			m_fwFactory = WorkContext.Services.GetService<IFrameworkClassFactory>();
			m_busyReasonFactory = WorkContext.Services.GetService<IFrameworkBusyReasonFactory>();
			m_busyNotifier = WorkContext.Services.GetService<IBusyStateController>();
			m_testReadyNotifier = WorkContext.Services.GetService<ITestReadyController>();
			m_polymorphicFormatter = WorkContext.Services.GetService<IPolymorphicFormatter>();

			// The factory is needed here, so it has to be resolved on the line above before these
			// two calls.
			m_confirmationTokenProvider = m_fwFactory.CreateConfirmationTokenProvider(workContext);
			m_taTestCaseHandler = m_fwFactory.CreateTestCaseHandler(this, workContext, new DbObjectID("Test1", "", ""));

			// The periodic save service is given the handler's operation and activation
			// controllers, so the handler must exist before these calls.
			workContext.Services.GetService<IPeriodicSaveService>().SetTestOperationCtrl(m_taTestCaseHandler.TestOperationCtrl);
			workContext.Services.GetService<IPeriodicSaveService>().SetTestActivationCtrl(m_taTestCaseHandler.TestActivationCtrl);

			// Registering the handler as a service is what lets GetReportSubElement find it later
			// through WorkContext.Services.
			workContext.Services.RegisterService(m_taTestCaseHandler, typeof(ITATestCaseHandlerFwk));
			m_taTestCaseHandler.AddObjectsToIndexer();

			// Activate to start monitoring in the TestCaseOut
			m_taTestCaseHandler.StartSyncTestOperationToCppObjects();

			// StateControlHelper is registered for start/stop notifications here and unregistered
			// in Dispose; the two calls must stay paired.
			var startStopNotificationRegistrer = WorkContext.Services.GetService<IStartStopNotificationRegistrer>();
			startStopNotificationRegistrer.RegisterForNotification(StateControlHelper);

			WorkContext.Services.RegisterService(new WhiteboardService(), typeof(IWhiteboardService));

			// Create all Task Automation Modules
			m_taModuleInventory = m_fwFactory.CreateModuleInventory(workContext, new DbObjectID("Test1", "", ""));
			((ITestApplication)m_taModuleInventory).AddObjectsToIndexer();
			// The report data operation is wrapped in a CtrlData and registered with default state
			// handling, and GetReportPortal checks that CtrlData before it builds report data.
			m_getReportDataOperation = new DbDataContainer<OperationState, IOperationState>();
			m_reportController = new ReportController(this, workContext);

			m_ctrlDataReportData = new CtrlData<OperationState>(m_getReportDataOperation);

			StateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(new List<ICtrlDataState> { m_ctrlDataReportData });
		}


		IObjectShipmentManager ICtrlTestPortal.ObjectShipmentManager
		{
			get { return m_shipmentManager; }
		}

		/// <summary>
		/// Throws a non-fatal exception when the current test state forbids template changes, so no
		/// candidate is created then.
		/// </summary>
		ICtrlTestPortalSetup ICtrlTestPortal.GetCandidateTest()
		{
			if (!TestTemplateChangesAllowed())
			{
				Guard.Throw(new NonFatalInvalidOperationException("Current test state prevent the creation of candidate test."));
			}

			// The candidate's object ID is built from the test name with the object name
			// "TestPortal", and its binary formatter is bound to that ID.
			DbObjectID newTestPortalID = new DbObjectID(TestName, "", "TestPortal");
			IAttributedDbObject dbAttCTestPortalRemote = new AttributedDbObject(
				new DbTestPortal(),
				new DbObjectAttributes(
					newTestPortalID,
					new DbObjectFormatterPair(new DbTestPortalBinaryFormatter(new PrimitiveBinaryFormatterFactory(), newTestPortalID), new DbTestPortalTextFormatter(new PrimitiveTextFormatterFactory()))));

			// Copies the live portal data, states included, into the new object, so the candidate
			// starts as an exact snapshot that can be edited without touching the live portal.
			dbAttCTestPortalRemote.DeepCopy(ObjectData, DbSerializationConfiguration.WithStates, m_polymorphicFormatter);

			var candidateDBTestPortal = (IDbTestPortal)dbAttCTestPortalRemote.Object;

			// Create the test template engine for this candidate
			var candidateTestTemplateEngine = m_fwFactory.CreateTestTemplateEngineCandidate(CurrentTestTemplateEngine.TestContext);
			// With no template loaded, the candidate engine is returned without initialization,
			// application or activation.
			if (CurrentTestTemplateEngine.TestTemplate != null)
			{
				InitializeEngineToDefault(candidateTestTemplateEngine, CurrentTestTemplateEngine.TestTemplate);
				candidateTestTemplateEngine.ApplyTest(CurrentTestTemplateEngine.TestTemplate);
				candidateTestTemplateEngine.Activate();
			}

			// Create Ctrl layer TestPortal
			return new CtrlTestPortalCandidate(candidateDBTestPortal, TestTemplateProvider, candidateTestTemplateEngine, WorkContext, TestName + ".Candidate" + s_candidateTestId++);
		}

		/// <summary>
		/// Uses the same state check as GetCandidateTest; after it passes, a null candidate is
		/// ignored without any effect.
		/// </summary>
		void ICtrlTestPortal.ApplyCandidateTest(ICtrlTestPortalSetup testPortalToApply)
		{
			if (!TestTemplateChangesAllowed())
			{
				Guard.Throw(new NonFatalInvalidOperationException("Current test state prevent the creation of candidate test."));
			}

			if (testPortalToApply == null)
			{
				return;
			}

			// BeginBusy runs before the try block and EndBusy runs in the finally block, so the
			// busy period always ends, even when a step throws.
			var busyReason = m_busyReasonFactory.GetApplyCandidateTestReason();
			// Every step up to EndBusy runs inside the busy period; EndBusy runs even when a step
			// throws.
			m_busyNotifier.BeginBusy(busyReason);
			try
			{
				// The returned flag records whether a change notification was started, so that
				// DoEndChangingTestNotification below runs only in that case.
				bool testNotificationStarted = TestChangeAndDeactivate(testPortalToApply.GetCurrentTestTemplate().ID.ObjectName);
				var newTestTemplate = ((CtrlTestPortal)testPortalToApply).CurrentTestTemplateEngine.TestTemplate;

				// Initialize the engine if not already done
				if (CurrentTestTemplateEngine.TestTemplate == null)
				{
					// The first apply on a fresh engine initializes it from the provider's
					// template that has the same name as the candidate's template.
					InitializeEngineToDefault(CurrentTestTemplateEngine, TestTemplateProvider.TestTemplateList[((ICtrlTestTemplateSetup)newTestTemplate).ID.ObjectName]);
				}

				// Inject the candidate engine into the real one
				CurrentTestTemplateEngine.ApplyTest(newTestTemplate);

				// Activate the engine (possibly not needed)
				if (!CurrentTestTemplateEngine.TestTemplate.IsActivated)
				{
					// A template that is already active is not activated a second time.
					CurrentTestTemplateEngine.Activate();
				}

				// Keep track of the TATestCase ID.
				SetTestTemplateID(((ICtrlTestTemplateSetup)newTestTemplate).ID.ObjectName);

				if (testNotificationStarted)
				{
					// Runs after ApplyTest and SetTestTemplateID, so the ready notification
					// reflects the new template and its default injection.
					DoEndChangingTestNotification();
				}

				// Marks the end of test changes on the test setup only after the notification has
				// been sent.
				m_testSetup.EndTestChanges();

				// Set Candidate test to empty and delete candidate TestPortal
				((ICtrlTestPortal)this).CancelCandidateTest(testPortalToApply);
			}
			finally
			{
				m_busyNotifier.EndBusy(busyReason);
			}
		}

		/// <summary>
		/// Clears the candidate's template and removes the candidate from the indexer; the argument
		/// is not checked for null.
		/// </summary>
		void ICtrlTestPortal.CancelCandidateTest(ICtrlTestPortalSetup testPortalToCancel)
		{
			testPortalToCancel.SetCurrentTestTemplate("");
			((CtrlTestPortal)testPortalToCancel).RemoveObjectFromIndexer();
		}

		ITestReadyNotifier ICtrlTestPortal.TestReadyNotifier
		{
			// Looks up the service on each access instead of using the cached m_testReadyNotifier,
			// and casts it to ITestReadyNotifier.
			get { return (ITestReadyNotifier)(WorkContext.Services.GetService<ITestReadyController>()); }
		}

		IBusyNotifier ICtrlTestPortal.BusyNotifier
		{
			get { return (IBusyNotifier)m_busyNotifier; }
		}

		IConfirmationTokenProvider ICtrlTestPortal.ConfirmationTokenProvider
		{
			get { return m_confirmationTokenProvider; }
		}

		public ITAModuleInventory ModuleInventory
		{
			get { return m_taModuleInventory; }
		}

		public IDbData<IOperationState> ReportDataOperation { get { return m_getReportDataOperation; } }

		/// <summary>
		/// Legacy: the report data is kept through ReportDataOperation, so there is nothing to freeze.
		/// </summary>
		public void Freeze()
		{
		}

		/// <summary>
		/// Legacy, as Freeze.
		/// </summary>
		public void Unfreeze()
		{
		}

		/// <summary>
		/// Throws when the report-data state forbids changes; otherwise returns this portal
		/// together with the shipment manager built by the report controller.
		/// </summary>
		void ICtrlTestPortal.GetReportPortal(out ICtrlTestPortal testPortal, out IObjectShipmentManager objectShipmentManager)
		{
			if (!m_ctrlDataReportData.IsChangeAllowed())
			{
				Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
			}

			IObjectShipmentManager resultBasedIDs = m_reportController.GetReportData();

			testPortal = this;
			objectShipmentManager = resultBasedIDs;
		}

		public ITATestCaseHandler TestCaseHandler
		{
			get
			{
				return m_taTestCaseHandler;
			}
		}

		void ITestSetupInitialization.SetTestSetup(IComTestSetup testSetup)
		{
			Guard.ThrowIfParamNull(testSetup, "testSetup");
			m_testSetup = testSetup;
		}

		/// <summary>
		/// The base deactivation runs first, then the test setup is cleared, so m_testSetup must
		/// already be set.
		/// </summary>
		protected override void DeactivateTestTemplate()
		{
			base.DeactivateTestTemplate();
			m_testSetup.ClearTest();
		}

		protected override void DoBeginChangingTestNotification()
		{
			m_testReadyNotifier.BeginChangingTest();
		}

		/// <summary>
		/// When a template is loaded, the default injection is set from it and its notification
		/// object is passed on; with no template, EndChangingTest receives null.
		/// </summary>
		protected override void DoEndChangingTestNotification()
		{
			ITestTemplateFwk newTestTemplate = CurrentTestTemplateEngine.TestTemplate;
			IDbObject pendingNotificationObject = null;

			if (newTestTemplate != null)
			{
				var errorInjectionFwk = WorkContext.Services.GetService<ICentralizedErrorInjectionCtrlFwk>();
				errorInjectionFwk.DefaultInjection = CurrentTestTemplateEngine.TestTemplate.GetDefaultInjectionID();
				pendingNotificationObject = newTestTemplate.NotificationObject;
			}
			m_testReadyNotifier.EndChangingTest(pendingNotificationObject);
		}

		IList<IDbObjectID> IReportElement.GetReportDbObjectIds()
		{
			return new List<IDbObjectID> { ((ICtrlTestPortalSetup)this).TestPortalID };
		}

		/// <summary>
		/// Entries come in the order template, test case handler, module inventory; when no
		/// template is loaded, the first entry is null.
		/// </summary>
		IList<IReportElement> IReportElement.GetReportSubElement()
		{
			return new List<IReportElement>()
			{
				(IReportElement)CurrentTestTemplateEngine.TestTemplate,
				(IReportElement) ( WorkContext.Services.GetService<ITATestCaseHandlerFwk>()),
				(IReportElement)m_taModuleInventory
			};
		}

		/// <summary>
		/// Reverses the constructor's registrations, but the services it registered, such as the
		/// handler and the whiteboard, stay registered.
		/// </summary>
		public void Dispose()
		{
			var startStopNotificationRegistrer = WorkContext.Services.GetService<IStartStopNotificationRegistrer>();
			startStopNotificationRegistrer.UnregisterForNotification(StateControlHelper);

			m_taTestCaseHandler.StopSyncTestOperationToCppObjects();
			m_taTestCaseHandler.RemoveObjectsFromIndexer();
			((ITestApplication)m_taModuleInventory).RemoveObjectsFromIndexer();
		}

		private readonly IFrameworkClassFactory m_fwFactory;
		private readonly IFrameworkBusyReasonFactory m_busyReasonFactory;
		private readonly IObjectShipmentManager m_shipmentManager;
		private readonly ITATestCaseHandlerFwk m_taTestCaseHandler;
		private readonly ITAModuleInventory m_taModuleInventory;
		private readonly IBusyStateController m_busyNotifier;
		/// <summary>
		/// Not readonly because it is set later through SetTestSetup and stays null until then.
		/// </summary>
		private IComTestSetup m_testSetup;
		private readonly ITestReadyController m_testReadyNotifier;
		private readonly IConfirmationTokenProvider m_confirmationTokenProvider;
		private readonly IPolymorphicFormatter m_polymorphicFormatter;

		/// <summary>
		/// The counter is static, so it is shared by all instances: for a test named "T", the first
		/// candidate is "T.Candidate1" and the next is "T.Candidate2".
		/// </summary>
		private static int s_candidateTestId = 1;
		private readonly ReportController m_reportController;

		private readonly DbDataContainer<OperationState, IOperationState> m_getReportDataOperation;
		private readonly CtrlData<OperationState> m_ctrlDataReportData;
	}
}
