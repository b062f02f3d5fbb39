/*
 * Builds keyed resource sets for a shell and several directors, which share one telecom instrument
 * and one datacom instrument manager, and controls which of the two instruments is running.
 * OnAppCoreLoadResources only registers the sets; their initialization and activation callbacks
 * hand out the manifest, catalogs and instruments later. OnAppCoreAsyncStartResources then creates
 * the instruments. On the two-instrument model it brings one up, waits for it and suspends it
 * before starting the other. The two suspended flags are the shared state that the pre-activation
 * callbacks read to decide whether a director switch must suspend one instrument and resume the
 * other through a model operation. Telecom firmware update notifications are routed to three
 * events by state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Product81x880.Instrument;
using Ralsanex.Protocol.Ftb8xx.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;
using Action = System.Action;

namespace Ralsanex.Protocol.Ftb8xx
{
	/// <summary>
	/// Besides managing resources, listens to the telecom instrument's firmware update notifier and
	/// republishes its notifications as events.
	/// </summary>
	internal sealed class Ftb8xxResourcesManager : ApplicationCoreResourcesManager<ILocalInProcClientApplicationInfo>, IFirmwareUpdateListener, IFtb8xxRessourcesManager
	{
		private readonly IInstrumentCreator<ILocalInProcClientApplicationInfo> m_instrumentCreator;
		/// <summary>
		/// Assigned only in CreateTelecomInstrument during async start, so it is still null while
		/// the resource sets are being built at load time.
		/// </summary>
		private IProtocolInstrument m_telecomInstrument;
		/// <summary>
		/// Assigned during async start and set back to null on stop.
		/// </summary>
		private IActionExecutionEngine m_telecomOperationExecutionEngine;
		private IProtocolModuleManifest m_protocolModuleManifest;
		private Ftb8xxProductCapabilitiesManager m_productCapabilitiesManager;
		private readonly IProtocolInstrumentManager m_datacomInstrumentManager;
		/// <summary>
		/// Each flag records the logical state even in demo mode, where the real Suspend/Resume
		/// calls are skipped, so the pre-activation checks behave the same with or without
		/// hardware.
		/// </summary>
		private bool m_isTelecomInstrumentSuspended;
		private bool m_isDatacomInstrumentSuspended;
		/// <summary>
		/// Kept so the shared and cloned telecom directors can be built from it, and so the
		/// pre-activation callbacks can look up its live instrument info.
		/// </summary>
		private ClientResources m_telecomDirectorLiveResources;
		private readonly ISettingManagerService m_settingManager;

		public Ftb8xxResourcesManager(IResourcesPublisher resourcesPublisher,
			ILocalInProcClientApplicationInfo applicationInfo,
			IInstrumentCreator<ILocalInProcClientApplicationInfo> instrumentCreator,
			IProtocolInstrumentManager instrumentManager,
			IShipmentManagerRegistration shipmentManagerRegistration,
			IClientObjectShipmentManager clientShipmentManager,
			IModelOperationManagerFactory modelOperationManagerFactory,
			ISplashScreenController splashScreenController,
			IInterceptorFactory interceptorFactory,
			IProxyGeneratorProvider proxyFactory,
			ISettingManagerService settingManager)
		: base(resourcesPublisher,
			applicationInfo,
			shipmentManagerRegistration,
			clientShipmentManager,
			modelOperationManagerFactory,
			splashScreenController,
			interceptorFactory,
			proxyFactory)
		{
			// Only the three arguments stored by this class are checked here; the rest go straight
			// to the base constructor.
			Guard.ThrowIfParamNull(instrumentCreator, "instrumentCreator");
			Guard.ThrowIfParamNull(instrumentManager, "instrumentManager");
			Guard.ThrowIfParamNull(settingManager, "settingManager");

			m_instrumentCreator = instrumentCreator;
			m_datacomInstrumentManager = instrumentManager;
			m_settingManager = settingManager;
		}
		protected override void OnAppCoreLoadResources()
		{
			// Setup the layout
			m_protocolModuleManifest = (IProtocolModuleManifest)ApplicationInfo.ModuleManifests[0];
			// The first module manifest is taken as the protocol manifest. The capabilities
			// manager is initialized before any set is built, and its catalogs are read later by
			// the initialization callbacks.
			m_productCapabilitiesManager = new Ftb8xxProductCapabilitiesManager();
			m_productCapabilitiesManager.Initialize(ApplicationInfo.ProductManifest);

			// The "Shell" key gets both a support-provider set and a shell set, while
			// "ShellFTB1UI" gets only a shell set.
			this.BuildTelecomShellSupportProviderResources("Shell");
			this.BuildTelecomShellResources("Shell");

			this.BuildTelecomShellResources("ShellFTB1UI");

			this.BuildTelecomDirectorSupportProviderResources("TelecomDir");
			// The live set must exist before the shared and cloned sets below, because both take
			// it as their source.
			m_telecomDirectorLiveResources = this.BuildTelecomDirectorLiveResources("TelecomDir");

			this.BuildTelecomDirectorSharedResources("TelecomDirFtb1UI", m_telecomDirectorLiveResources as IApplicationCoreDirectorResources);
			this.BuildTelecomDirectorClonedResources("TelecomDirFtb1Report", m_telecomDirectorLiveResources as IApplicationCoreDirectorResources);

			this.BuildDatacomDirectorSupportProviderResources("Ftb86xDatacomNetBlazerDir");
			// Only the main datacom director gets the pre-activation callback that can switch
			// instruments; the Ftb1UI datacom director passes null, so activating it causes no
			// switch.
			this.BuildDatacomDirectorResources("Ftb86xDatacomNetBlazerDir", OnPreActivateDatacomDirector);
			this.BuildDatacomDirectorResources("Ftb86xDatacomNetBlazerDirFtb1UI", null);
		}

		protected override void OnAppCoreUnloadResources()
		{
		}

		protected override void OnAppCoreAsyncStartResources()
		{
			// On the two-instrument model, the instrument for the non-default director is started
			// first and suspended. Then the one for the default director is started, so only the
			// default director's instrument is left running.
			if (this.Is880ModelName)
			{
				// Example: with TelecomDir as default, the datacom flag ends true and the telecom
				// flag false, so a later activation of the datacom director triggers
				// OnPreActivateDatacomDirector's switch.
				if (DefaultDirectorToActivate.Id == "TelecomDir")
				{
					// run Datacom successively to avoid connection issues
					m_datacomInstrumentManager.Initialize(m_protocolModuleManifest, this.RestoreSettings);
					m_datacomInstrumentManager.WaitForInitializationCompleted();

					SuspendDatacomInstrument();
					CreateTelecomInstrument();
				}
				else
				{
					CreateTelecomInstrument();
					// The telecom instrument must reach Operational before it is suspended.
					WaitForInstrumentInitializationCompleted(m_telecomInstrument);
					SuspendTelecomInstrument();
					m_datacomInstrumentManager.Initialize(m_protocolModuleManifest, this.RestoreSettings);
				}
			}
			else
			{
				// On other models the datacom manager is not initialized here, and both suspended
				// flags stay false.
				CreateTelecomInstrument();
			}

			// Create the layer1 operation engine and initialize it
			m_telecomOperationExecutionEngine = new ActionExecutionEngine("ModelOperationManager - Instrument", new ExceptionLoggingActionExecutionEngineListener("ModelOperationManager - Instrument", ApplicationInfo));
			m_telecomOperationExecutionEngine.Initialize(false);

			this.RestoreClientSettings();
		}

		/// <summary>
		/// Waits on whichever instrument async start left running: the telecom instrument for the
		/// TelecomDir default or on single-instrument models, otherwise the datacom manager.
		/// </summary>
		protected override void OnAppCoreWaitForResourcesStarted()
		{
			if ((DefaultDirectorToActivate.Id == "TelecomDir") || (!this.Is880ModelName))
			{
				WaitForInstrumentInitializationCompleted(m_telecomInstrument);
			}
			else
			{
				m_datacomInstrumentManager.WaitForInitializationCompleted();
			}
		}

		protected override void OnAppCoreStopResources()
		{
			// Reverses the Register call made in CreateTelecomInstrument before the instrument is
			// disposed.
			m_telecomInstrument.FirmwareUpdateNotifier.Unregister(this);
			// Shut the execution engine and the instrument down
			m_telecomOperationExecutionEngine.Shutdown();
			// After this, GetTelecomOperationExecutionEngine returns null.
			m_telecomOperationExecutionEngine = null;
			m_telecomInstrument.Dispose();
			m_datacomInstrumentManager.Dispose();
		}

		#region SUPPORT
		/// <summary>
		/// The lambda reads m_productCapabilitiesManager when the initialization action runs, not
		/// when it is registered.
		/// </summary>
		private void BuildTelecomShellSupportProviderResources(string key)
		{
			ApplicationCoreShellSupportProviderResources shellResources = new ApplicationCoreShellSupportProviderResources();
			this.AddResources(key, shellResources);

			shellResources.AddInitializationActions(
				clientResources => clientResources.AddResource(m_productCapabilitiesManager.ApplicationCatalog),
				null);
		}
		#endregion SUPPORT


		#region SHELL
		private void BuildTelecomShellResources(string key)
		{
			ApplicationCoreShellResources shellResources = new ApplicationCoreShellResources();
			this.AddResources(key, shellResources);
			this.SetupShellResources(shellResources);
		}
		#endregion SHELL


		#region DIRECTOR
		private void BuildTelecomDirectorSupportProviderResources(string key)
		{
			ApplicationCoreDirectorSupportProviderResources directorResources = new ApplicationCoreDirectorSupportProviderResources();
			this.AddResources(key, directorResources);

			directorResources.AddInitializationActions(
				clientResources => clientResources.AddResource(m_productCapabilitiesManager.ModuleCatalog81x880), null);
		}

		/// <summary>
		/// The instrument and engine are passed as getter methods, not values, because both fields
		/// are still null at load time and are assigned only in OnAppCoreAsyncStartResources.
		/// </summary>
		private ClientResources BuildTelecomDirectorLiveResources(string key)
		{
			// Create the live director resources for exclusive and shared usage
			ApplicationCoreDirectorResources directorLiveResources = new ApplicationCoreDirectorResources();
			this.AddResources(key, directorLiveResources);

			// Activation logic for Live director resources.
			if (this.Is880ModelName)
			{
				// Only the two-instrument model hooks pre-activation, since only that path ever
				// suspends an instrument at start.
				directorLiveResources.AddActivationActions(clientResources => OnPreActivateTelecomDirector(), null);
			}

			this.SetupDirectorLiveInstrumentResources(
				directorLiveResources,
				GetTelecomInstrument,
				GetTelecomOperationExecutionEngine);

			directorLiveResources.AddInitializationActions(
				clientResources =>
				{
					clientResources.AddResource(m_protocolModuleManifest);
					clientResources.AddResource(m_productCapabilitiesManager.ModuleCatalog81x880);
				}, null);

			return directorLiveResources;
		}

		/// <summary>
		/// Reuses the instruments of the live set passed in, then publishes the same manifest and
		/// 81x880 catalog as the live set.
		/// </summary>
		private void BuildTelecomDirectorSharedResources(
			string key,
			IApplicationCoreDirectorResources directorResourcesToShareFrom)
		{
			ApplicationCoreDirectorResources directorSharedResources = new ApplicationCoreDirectorResources();
			this.AddResources(key, directorSharedResources);

			this.SetupDirectorSharedInstrumentResources(
				directorSharedResources,
				directorResourcesToShareFrom);

			directorSharedResources.AddInitializationActions(
				clientResources =>
				{
					clientResources.AddResource(m_protocolModuleManifest);
					clientResources.AddResource(m_productCapabilitiesManager.ModuleCatalog81x880);
				}, null);
		}

		/// <summary>
		/// Same as the shared case, but the client and instrument resources are set up as clones of
		/// the source set.
		/// </summary>
		private void BuildTelecomDirectorClonedResources(
			string key,
			IApplicationCoreDirectorResources directorResourcesToCloneFrom)
		{
			ApplicationCoreDirectorResources directorClonedResources = new ApplicationCoreDirectorResources();
			this.AddResources(key, directorClonedResources);

			this.SetupDirectorClonedClientAndInstrumentResources(
				directorClonedResources,
				directorResourcesToCloneFrom);

			directorClonedResources.AddInitializationActions(
				clientResources =>
				{
					clientResources.AddResource(m_protocolModuleManifest);
					clientResources.AddResource(m_productCapabilitiesManager.ModuleCatalog81x880);
				}, null);
		}

		private IProtocolInstrument GetTelecomInstrument()
		{
			return m_telecomInstrument;
		}

		private IActionExecutionEngine GetTelecomOperationExecutionEngine()
		{
			return m_telecomOperationExecutionEngine;
		}

		/// <summary>
		/// The flag is set before the instrument call, and in demo mode only the flag changes.
		/// </summary>
		private void SuspendTelecomInstrument()
		{
			m_isTelecomInstrumentSuspended = true;
			if (!ApplicationInfo.IsDemoModeEnabled)
			{
				m_telecomInstrument.Suspend();
			}
		}

		private void ResumeTelecomInstrument()
		{
			m_isTelecomInstrumentSuspended = false;
			if (!ApplicationInfo.IsDemoModeEnabled)
			{
				m_telecomInstrument.Resume();
			}
		}

		/// <summary>
		/// Switches back to telecom only when datacom is running and telecom is suspended; any
		/// other combination leaves both as they are. The provider suspends datacom before resuming
		/// telecom, and the pair runs on the telecom live director's operation manager.
		/// </summary>
		private void OnPreActivateTelecomDirector()
		{
			if ((m_isDatacomInstrumentSuspended == false) && (m_isTelecomInstrumentSuspended == true))
			{
				LiveInstrumentInfo liveInstrumentInfo = LiveInstruments[m_telecomDirectorLiveResources];
				ExecuteSuspendResumeOperations(
					liveInstrumentInfo,
					new SuspendResumeModelProvider(SuspendDatacomInstrument, ResumeTelecomInstrument));
			}
		}

		/// <summary>
		/// Polls every 100 ms with no timeout and blocks the calling thread until the state is
		/// Operational.
		/// </summary>
		private static void WaitForInstrumentInitializationCompleted(IProtocolInstrument protocolInstrument)
		{
			while (protocolInstrument.State != Kernos.Instrument.State.Operational)
			{
				System.Threading.Thread.Sleep(100);
			}
		}
		#endregion DIRECTOR


		#region DATACOM
		private void BuildDatacomDirectorSupportProviderResources(string key)
		{
			ApplicationCoreDirectorSupportProviderResources directorResources = new ApplicationCoreDirectorSupportProviderResources();
			this.AddResources(key, directorResources);

			directorResources.AddInitializationActions(
				clientResources => clientResources.AddResource(m_productCapabilitiesManager.ModuleCatalog86x), null);
		}

		/// <summary>
		/// Uses the legacy instrument setup. The callback runs preActivationAction, when one is
		/// given, before adding the datacom manager's instrument, so any instrument switch finishes
		/// before the client receives the instrument.
		/// </summary>
		private void BuildDatacomDirectorResources(string key, Action preActivationAction)
		{
			// Create the director resources
			CompatibilityAppDirectorResources directorResources = new CompatibilityAppDirectorResources();
			this.AddResources(key, directorResources);

			directorResources.AddInitializationActions(
				clientResources =>
				{
					clientResources.AddResource(m_protocolModuleManifest);
					clientResources.AddResource(m_productCapabilitiesManager.ModuleCatalog86x);
				}, null);

			this.SetupDirectorLegacyInstrumentResources(
				directorResources,
				clientResources =>
				{
					if (preActivationAction != null)
					{
						// Activation of legacy client requires shared locking of the SINGLE Instrument (COMMANDER) in REC.
						preActivationAction();
					}
					clientResources.AddResource(m_datacomInstrumentManager.GetInstrument());
				}, null);

		}

		private void SuspendDatacomInstrument()
		{
            m_isDatacomInstrumentSuspended = true;
			if (!ApplicationInfo.IsDemoModeEnabled)
			{
                m_datacomInstrumentManager.Suspend();
			}
		}

		private void ResumeDatacomInstrument()
		{
			m_isDatacomInstrumentSuspended = false;
			if (!ApplicationInfo.IsDemoModeEnabled)
			{
				m_datacomInstrumentManager.Resume();
			}
		}

		/// <summary>
		/// Mirrors OnPreActivateTelecomDirector for the opposite switch, but first preserves the
		/// telecom test. It takes a snapshot under the telecom director's current snapshot ID, when
		/// one exists, and sets the current test template to string.Empty. Only then does it
		/// suspend telecom and resume datacom.
		/// </summary>
		private void OnPreActivateDatacomDirector()
		{
			if ((m_isTelecomInstrumentSuspended == false) && (m_isDatacomInstrumentSuspended == true))
			{
				LiveInstrumentInfo liveInstrumentInfo = LiveInstruments[m_telecomDirectorLiveResources];
				// The telecom director's browser is located by pairing the shell browser's
				// organization ID with the "TelecomDir" key.
				OrganizationID telecomDirectorLayoutId = new OrganizationID(ClientModelPortal.ShellBrowser.ServiceAccess.OrganizationID, "TelecomDir");
				var telecomDirectorModelBrowser = ClientModelPortal.GetDirectorBrowser(telecomDirectorLayoutId).ServiceAccess.ModelContainer as IApplicationCoreDirectorModelBrowser;
				var snapshotProcessor = telecomDirectorModelBrowser.TestPortalSnapshotProcessor;
				string snapshotID = snapshotProcessor.GetCurrentSnapshotID();
				// No test application was chosen yet when no scenario manager was seen: nothing to keep.
				if (snapshotID != null)
				{
					liveInstrumentInfo.TestPortal.TestCaseHandler.TestOperationCtrl.TakeSnapshotOfCurrentTest(snapshotID);
				}
				liveInstrumentInfo.TestPortal.SetCurrentTestTemplate(string.Empty);
				ExecuteSuspendResumeOperations(
					liveInstrumentInfo,
					new SuspendResumeModelProvider(SuspendTelecomInstrument, ResumeDatacomInstrument));
			}
		}
		#endregion DATACOM

		/// <summary>
		/// Only the two-instrument model touches the setting manager. With RestoreSettings it
		/// restores defaults at startup, otherwise it initializes the settings context; both calls
		/// use the product short name and the manifest address.
		/// </summary>
		private void RestoreClientSettings()
		{
			if (this.Is880ModelName)
			{
				if (this.RestoreSettings)
				{
					// restore the default settings
					m_settingManager.RestoreDefaultAtStartup(
						ApplicationInfo.ProductManifest.SoftwareProductShortName,
						m_protocolModuleManifest.Address as Address);
				}
				else
				{
					// ensure the settings will run in the correct context
					m_settingManager.InitializeSuiSettings(
						ApplicationInfo.ProductManifest.SoftwareProductShortName,
						m_protocolModuleManifest.Address as Address);
				}
			}
		}

		/// <summary>
		/// Runs the suspend/resume pair as one model operation, with the static overload below as
		/// the body and the provider as its model. When the result reports failure, its exception
		/// is passed to Guard.Throw.
		/// </summary>
		private static void ExecuteSuspendResumeOperations(LiveInstrumentInfo liveInstrumentInfo, SuspendResumeModelProvider modelProvider)
		{
		    IModelOperationID opId = liveInstrumentInfo.ModelOperationManager.GetOperationId();
		    ActionExecutionResults executionResults = liveInstrumentInfo.ModelOperationManager.ExecuteOperation<ISuspendResumeModelProvider, ActionExecutionResults>(
                opId, 
                ExecuteSuspendResumeOperations, 
                modelProvider);
			
            if (!executionResults.ExecutionSuccessful)
			{
				Guard.Throw(executionResults.Exception);
			}
        }

		/// <summary>
		/// Suspend runs before resume, so the instrument being left is stopped before the other one
		/// starts.
		/// </summary>
		private static void ExecuteSuspendResumeOperations(ISuspendResumeModelProvider invocationModelProvider)
		{
			invocationModelProvider.Suspend();
			invocationModelProvider.Resume();
		}
		#region PrivateMembers
		/// <summary>
		/// Exact, case-sensitive comparison of the module model name; every choice between
		/// single-instrument and two-instrument behaviour depends on it.
		/// </summary>
		private bool Is880ModelName
		{
			get { return this.ApplicationInfo.ProductManifest.ModuleManifest.ModelName == "FTB-880"; }
		}

		/// <summary>
		/// Registers this object with the new instrument's firmware notifier, which is what drives
		/// Notify.
		/// </summary>
		private void CreateTelecomInstrument()
		{
			m_telecomInstrument = m_instrumentCreator.CreateInstrument<InstrumentDotNet81x880>(
				this.ApplicationInfo,
				m_protocolModuleManifest,
				this.RestoreSettings);

			m_telecomInstrument.FirmwareUpdateNotifier.Register(this);
		}

		#region RecPanel User Instrument
		/// <summary>
		/// Private backing delegate; the public accessors are marked Synchronized, so add and
		/// remove lock this instance.
		/// </summary>
		private event EventHandler<FirmwareUpdateProgressChangedEventArgs> OnFirmwareUpdateProgressChangedEvent;
		public event EventHandler<FirmwareUpdateProgressChangedEventArgs> OnFirmwareUpdateProgressChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				OnFirmwareUpdateProgressChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				OnFirmwareUpdateProgressChangedEvent -= value;
			}
		}

		private event EventHandler<FirmwareUpdateStatusChangedEventArgs> OnFirmwareUpdateErrorDetectedEvent;
		public event EventHandler<FirmwareUpdateStatusChangedEventArgs> OnFirmwareUpdateErrorDetected
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				OnFirmwareUpdateErrorDetectedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				OnFirmwareUpdateErrorDetectedEvent -= value;
			}
		}

		private event EventHandler<FirmwareUpdateStatusChangedEventArgs> OnFirmwareUpdateCompletedEvent;
		public event EventHandler<FirmwareUpdateStatusChangedEventArgs> OnFirmwareUpdateCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				OnFirmwareUpdateCompletedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				OnFirmwareUpdateCompletedEvent -= value;
			}
		}

		/// <summary>
		/// Maps the update state to one event: InProgress raises progress, Completed raises
		/// completed, and Aborted, CommunicationTimeout or HardwareFailure raise error. Any other
		/// state raises nothing.
		/// </summary>
		public void Notify(IFirmwareUpdateStatus firmwareUpdateStatus)
		{
			if (firmwareUpdateStatus.FirmwareUpdateState == FirmwareUpdateState.InProgress)
			{
				OnFirmwareUpdateProgressChangedEvent(this, new FirmwareUpdateProgressChangedEventArgs(firmwareUpdateStatus));
			}
			else if (firmwareUpdateStatus.FirmwareUpdateState == FirmwareUpdateState.Completed)
			{
				OnFirmwareUpdateCompletedEvent(this, new FirmwareUpdateStatusChangedEventArgs(firmwareUpdateStatus));
			}
			else if ((firmwareUpdateStatus.FirmwareUpdateState == FirmwareUpdateState.Aborted)
				|| (firmwareUpdateStatus.FirmwareUpdateState == FirmwareUpdateState.CommunicationTimeout)
				|| (firmwareUpdateStatus.FirmwareUpdateState == FirmwareUpdateState.HardwareFailure))
			{
				OnFirmwareUpdateErrorDetectedEvent(this, new FirmwareUpdateStatusChangedEventArgs(firmwareUpdateStatus));
			}
		}

		public void RegistrationConfirmation(IFirmwareUpdateStatus firmwareUpdateStatus)
		{
			// dummy impl
		}

		public void UnregistrationConfirmation()
		{
			// dummy impl
		}

		/// <summary>
		/// Reports the module's model name, the same value Is880ModelName tests.
		/// </summary>
		public string ModuleIdentifier
		{
			get
			{
				return this.ApplicationInfo.ProductManifest.ModuleManifest.ModelName;
			}
		}
		#endregion RecPanel User Instrument
		#endregion PrivateMembers

		/// <summary>
		/// Wraps the two actions as the model handed to the suspend/resume operation; both are
		/// required and cannot be replaced after construction.
		/// </summary>
		private sealed class SuspendResumeModelProvider : ISuspendResumeModelProvider
		{
			public SuspendResumeModelProvider(Action suspend, Action resume)
			{
				Guard.ThrowIfParamNull(suspend, "suspend");
				Guard.ThrowIfParamNull(resume, "resume");
				this.Suspend = suspend;
				this.Resume = resume;
			}

			public Action Suspend { get; private set; }
			public Action Resume { get; private set; }
		}

		private interface ISuspendResumeModelProvider : IModelProvider
		{
			Action Suspend { get; }
			Action Resume { get; }
		}
	}
}
