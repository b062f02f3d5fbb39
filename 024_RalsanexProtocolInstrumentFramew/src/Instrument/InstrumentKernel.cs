/*
 * Brings up one protocol instrument on a background thread and later tears it down on another.
 * Initialize creates the firmware update manager, then starts InitializationThread. That thread
 * fills the shared work context's service registry and initializes the COM instrument, either at
 * the given address or in demo mode. It then polls the instrument until it leaves Initializing,
 * relaying firmware update progress. Once the instrument is Ready, it builds the database,
 * shipment and test portal services and restores the saved test or a default template. State
 * records the outcome, Operational or Defective, and is mirrored into the suspend/resume manager
 * once that exists. Dispose runs DisposeThread on its own thread and waits for it to end.
 */
using System;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Protocol.CapabilitiesManagerTypes;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.Instrument.Util;
using Ralsanex.Protocol.Instrument.Framework.ObjectDelivery;
using Ralsanex.Protocol.Instrument.Framework.SwServices.Console;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    internal class InstrumentKernel : IDisposable
    {
        private readonly IFrameworkClassFactory m_fwFactory;
        private readonly IComInstrumentFactory m_comInstrumentFactory;

        /// <summary>
        /// A null address sends InitializationThread down the demo initialization path. Otherwise
        /// its card, link, unit and slot are passed to the COM instrument.
        /// </summary>
        private readonly Address m_address;
        /// <summary>
        /// Selects a numeric model code from the module manifest, and with a real address it also
        /// adds simulator arguments.
        /// </summary>
        private readonly bool m_demoMode;

        /// <summary>
        /// Backing field for State; it is written through the property so the suspend/resume
        /// manager stays in step.
        /// </summary>
        private State m_state;

        private IComProtocolInstrument m_comInstrument;
        private ICtrlTestPortal m_testPortal;
        private ITestTemplatePublisher m_testTemplatePublisher;
        private ITestTemplateProvider m_testTemplateProvider;

        private IWorkContext m_workContext;
        private IObjectShipmentManagerForInstrument m_shipmentManager;

        private DebugConsole m_console;

        private readonly IProtocolModuleCapabilitiesManager m_moduleCapabilitiesManager;

        private IFirmwareUpdateManager m_firmwareUpdateManager;

        private ISuspendResumeManager m_suspendResumeManager;

        /// <summary>
        /// Order the publisher uses to pick the default test template, both on restore-to-default
        /// and when restoring the saved test fails.
        /// </summary>
        private readonly string[] m_testTemplatePriorityList;

        /// <summary>
        /// When true, user snapshots are deleted and the default template is applied instead of
        /// restoring the saved test.
        /// </summary>
        private readonly bool m_restoreToDefault;

        /// <summary>
        /// Created from the COM instrument factory and the suspend/resume manager before the Ready
        /// check, so it exists whenever DisposeThread runs after initialization.
        /// </summary>
        private IPowerManagement m_powerManagement;

        /// <summary>
        /// Only stores the arguments and sets State to Unknown; no service or thread exists until
        /// Initialize. The suspend/resume manager is still null here, so this State change is kept
        /// only locally.
        /// </summary>
        public InstrumentKernel(IComInstrumentFactory comInstrumentFactory, IFrameworkClassFactory factory, Address address, bool isDemoMode, IProtocolModuleCapabilitiesManager moduleCapabilitiesManager, bool restoreToDefault, string[] testTemplatePriorityList)
        {
            m_address = address;
            m_demoMode = isDemoMode;
            State = State.Unknown;
            m_comInstrumentFactory = comInstrumentFactory;
            m_fwFactory = factory;
            m_moduleCapabilitiesManager = moduleCapabilitiesManager;
            m_testTemplatePriorityList = testTemplatePriorityList;
            m_restoreToDefault = restoreToDefault;
        }

        /// <summary>
        /// Null until Initialize runs, because the manager is created there on the caller's thread
        /// before the init thread starts.
        /// </summary>
        public IFirmwareUpdateNotifier FirmwareUpdateNotifier
        {
            get { return m_firmwareUpdateManager; }
        }

        public ICtrlTestPortal CtrlTestPortal
        {
            get { return m_testPortal; }
        }

        /// <summary>
        /// Same object as CtrlTestPortal, exposed through another interface. Both stay null unless
        /// the instrument reached Ready.
        /// </summary>
        public IProtocolInstrumentTestPortal ProtocolInstrumentTestPortal
        {
            get { return m_testPortal; }
        }

        public ISuspendResumeNotifier SuspendResumeNotifier
        {
            get { return m_suspendResumeManager; }
        }

        public IInstrumentFailureNotifier InstrumentFailureNotifier
        {
            // Looked up in the work context on every read, so it needs InitializationThread to
            // have built that context first.
            get { return m_workContext.Services.GetService<IInstrumentFailureNotifier>(); }
        }

        public State State
        {
            get { return m_state; }
            // Forwards each change to the suspend/resume manager once it exists. Earlier changes
            // are only stored in the field.
            internal set
            {
                m_state = value;
                if (m_suspendResumeManager != null)
                {
                    m_suspendResumeManager.InstrumentState = value;
                }
            }
        }

        [CoverageExcludeAttribute]
        public IComProtocolInstrument ComInstrument
        {
            get { return m_comInstrument; }
        }

        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }

        /// <summary>
        /// Returns as soon as the thread starts; callers see completion only through State moving
        /// from Initializing to Operational or Defective.
        /// </summary>
        public void Initialize(string deployPath)
        {
            m_firmwareUpdateManager = m_fwFactory.CreateFirmwareUpdateManager();

            Thread initThread = new Thread(InitializationThread);
            initThread.Name = "InstrumentKernel Init Thread";
            initThread.SetApartmentState(ApartmentState.MTA);
            initThread.Start(deployPath);
        }

        private void InitializationThread(object deployPathObject)
        {
            string deployPath = (string)deployPathObject;

            State = State.Initializing;

            // Build work context
            m_workContext = m_fwFactory.CreateWorkContext();
            m_workContext.Services.RegisterService(m_comInstrumentFactory, typeof(IProtocolInstrument));

            // Receives the current State, which is Initializing, because the assignment above
            // happened before this manager existed and was not forwarded.
            m_suspendResumeManager = m_fwFactory.CreateSuspendResumeNotifier(State);
            m_powerManagement = m_fwFactory.CreatePowerManagement(m_comInstrumentFactory, m_suspendResumeManager);

            m_workContext.Services.RegisterService(m_fwFactory.CreateAPIMutex(), typeof(IMutexWithOwnerCapability));
            m_workContext.Services.RegisterService(m_fwFactory.GetProxyFactory(), typeof(IProxyFactory));

            // The COM instrument is created only after the mutex and proxy factory are registered,
            // and it receives the work context that holds them.
            m_comInstrument = m_comInstrumentFactory.CreateCOMInstrument(m_workContext);
            m_workContext.Services.RegisterService(m_comInstrument, typeof(IComProtocolInstrument));
            // Registered at this point because the data path read below comes from this
            // configuration.
            m_workContext.Services.RegisterService(m_fwFactory.CreateInstrumentConfiguration(deployPath, m_address), typeof(IInstrumentConfiguration));
            m_workContext.Services.RegisterService(m_fwFactory.CreateTestReadyNotifier(), typeof(ITestReadyController));
            m_workContext.Services.RegisterService(m_fwFactory.CreateInstrumentFailureNotifier(), typeof(IInstrumentFailureNotifier));
            m_workContext.Services.RegisterService(m_fwFactory.CreateBusyNotifier(), typeof(IBusyStateController));
            m_workContext.Services.RegisterService(m_fwFactory.CreateAlarmErrorEnumTranslationService(), typeof(IAlarmErrorEnumTranslationService));

            // Templates
            m_testTemplateProvider = m_fwFactory.CreateTestTemplateProvider();
            ITestTemplateProvider testTemplateProviderFramework = m_fwFactory.CreateTestTemplateProvider();
            // The publisher fills the kernel's own template provider from deployPath, but
            // publishes only later, once the instrument is Ready.
            m_testTemplatePublisher = m_fwFactory.CreateTestTemplatePublisher(m_testTemplateProvider, deployPath, true);

            string dataPath = m_workContext.Services.GetService<IInstrumentConfiguration>().ApplicationDataPath;
            // Stays 0 outside demo mode or when the manifest name matches none of the three below.
            // For example, demo mode with the second name gives 811, and with a null address the
            // argument becomes /DEMO811.
            int moduleModel = 0;
            if (m_demoMode)
            {
                if (m_moduleCapabilitiesManager.ProtocolModuleManifest.ModelName == "FTB-810")
                {
                    moduleModel = 810;
                }
                else if (m_moduleCapabilitiesManager.ProtocolModuleManifest.ModelName == "FTB-810G")
                {
                    moduleModel = 811;
                }
                else if (m_moduleCapabilitiesManager.ProtocolModuleManifest.ModelName == "FTB-880")
                {
                    moduleModel = 880;
                }
            }

            // A null address always starts the demo path, whatever m_demoMode says. In that case
            // the argument is /DEMO0 unless a model code was found.
            if (m_address == null)
            {
                string optionalArguments = "/DEMO" + moduleModel;
                m_comInstrument.InitializeDemoMode("InstrumentDemo", deployPath, optionalArguments, dataPath);
            }
            else
            {
                // With an address, the arguments stay empty unless demo mode is on. In demo mode
                // they name a simulator target, e.g. /SIMTARG880 followed by the simpath option.
                string optionalArguments = string.Empty;
                if (m_demoMode)
                {
                    optionalArguments = "/SIMTARG" + moduleModel + " /simpath:./Win32_Target.exe";
                }

                // The address fields are narrowed to short with unchecked casts, so values above
                // 32767 wrap to negative numbers.
                m_comInstrument.Initialize((short)m_address.Card, (short)m_address.Link, (short)m_address.Unit, (short)m_address.Slot, deployPath, optionalArguments, dataPath);
            }
            m_workContext.Services.RegisterService(m_moduleCapabilitiesManager, typeof(IProtocolModuleCapabilitiesManager));

            bool firmwareUpdateInProgress = false;
            // Reports the firmware state once before polling. The COM enum is converted to int and
            // cast, so both enums must keep matching numeric values.
            m_firmwareUpdateManager.Notify(new FirmwareUpdateStatus((FirmwareUpdateState)(Convert.ToInt32(m_comInstrument.GetFirmwareUpdateState())), m_comInstrument.GetFirmwareUpdateProgress()));
            // Polls every 100 ms while the instrument reports Initializing. The first time the
            // firmware state is not Ready, WaitForFirmwareUpdate blocks until the update finishes,
            // and the flag keeps it from running again in this initialization.
            while (m_comInstrument.GetInstrumentState() == EComInstrumentState.Initializing)
            {
                Thread.Sleep(100);
                if (!firmwareUpdateInProgress && (m_comInstrument.GetFirmwareUpdateState() != EComFirmwareUpdateState.Ready))
                {
                    // Loop until finish
                    WaitForFirmwareUpdate();
                    firmwareUpdateInProgress = true;
                }
            }

            // Any state other than Ready ends as Defective, and none of the database, shipment or
            // portal services below are created.
            if (m_comInstrument.GetInstrumentState() == EComInstrumentState.Ready)
            {
                m_testTemplatePublisher.Publish();

                IDatabaseFactory databaseFactory = m_fwFactory.CreateDatabaseFactory();
                m_workContext.Services.RegisterService(databaseFactory, typeof(IDatabaseFactory));

                IDbCommander dbCommander = databaseFactory.CreateDbCommander(m_comInstrument.GetDbCommander());
                m_workContext.Services.RegisterService(dbCommander, typeof(IDbCommander));

                IPolymorphicFormatter formatter = databaseFactory.CreatePolymorphicFormatterService();
                m_workContext.Services.RegisterService(formatter, typeof(IPolymorphicFormatter));

                // One manager is registered under five interfaces, so every lookup of those
                // services gets the same instance.
                IDbManager dbManager = databaseFactory.CreateDbManager(m_comInstrument.GetSerializedDbObjectProvider(), formatter);

                m_workContext.Services.RegisterService(dbManager, typeof(IObjectProvider));
                m_workContext.Services.RegisterService(dbManager, typeof(IObjectNotifier));
                m_workContext.Services.RegisterService(dbManager, typeof(IInternalDbObjectIndexer));
                m_workContext.Services.RegisterService(dbManager, typeof(IExternalDbObjectIndexer));
                m_workContext.Services.RegisterService(dbManager, typeof(IDbObjectIndexer));

                IObjectShipmentFactory shipmentFactory = m_fwFactory.CreateObjectShipmentFactory();
                // The shipment manager works over the same database manager and work context
                // registered above.
                m_shipmentManager = shipmentFactory.CreateObjectShipmentManager(dbManager, WorkContext);
                m_workContext.Services.RegisterService(m_shipmentManager, typeof(IObjectShipmentManagerForInstrument));
                m_workContext.Services.RegisterService(m_fwFactory.CreatePeriodicSaveService(), typeof(IPeriodicSaveService));

                // The portal is created only here, which is why its properties remain null on the
                // Defective path.
                m_testPortal = m_fwFactory.CreateCtrlTestPortal(m_fwFactory.CreateDbTestPortal(), (IObjectShipmentManager)m_shipmentManager, "Test1", m_testTemplateProvider);

                m_console = new DebugConsole(m_comInstrument.GetConsole(), m_fwFactory.CreateInstrumentCommand(m_comInstrumentFactory));

                ((ITestSetupInitialization)m_testPortal).SetTestSetup(m_comInstrument.GetTestSetup());

                // Restore-to-default deletes all user snapshots, applies the template chosen from
                // the priority list and enables periodic saving without reading any saved test.
                if (m_restoreToDefault)
                {
                    m_workContext.Services.GetService<ITATestCaseHandlerFwk>().TestOperationCtrl.DeleteAllUserSnapshots();
                    m_testPortal.SetCurrentTestTemplate(m_testTemplatePublisher.GetDefaultTestTemplate(m_testTemplatePriorityList));

                    m_workContext.Services.GetService<IPeriodicSaveService>().Enabled = true;
                }
                else
                {
                    try
                    {
                        // Saving is disabled and the power-up flag raised for the whole restore.
                        // The finally block resets both whether the restore succeeds, fails or
                        // throws.
                        m_workContext.Services.GetService<IPeriodicSaveService>().Enabled = false;
                        m_workContext.Services.GetService<ITATestCaseHandlerFwk>().PowerUpRestoreConfigurationCtrl.IsPowerUpInProgress = true;
                        // A false result takes the same fallback as an exception: the save file is
                        // deleted and the default template applied.
                        bool restoreSuccessful = m_workContext.Services.GetService<IPeriodicSaveService>().TryToRestore(m_testPortal);
                        if (!restoreSuccessful)
                            RestoreDefaultTestTemplate();
                    }
                    catch (Exception)
                    {
                        // The exception is only traced, and initialization continues with the
                        // default template.
                        System.Diagnostics.Trace.WriteLine(" ERROR: PUR EXCEPTION : Unable to restore previous test. Will restore default one.");
                        RestoreDefaultTestTemplate();
                    }
                    finally
                    {
                        m_workContext.Services.GetService<ITATestCaseHandlerFwk>().PowerUpRestoreConfigurationCtrl.IsPowerUpInProgress = false;
                        m_workContext.Services.GetService<IPeriodicSaveService>().Enabled = true;
                    }
                }

                // Operational is set only after a test has been restored or defaulted.
                State = State.Operational;
            }
            else
            {
                State = State.Defective;
            }
        }

        /// <summary>
        /// Deletes the periodic save file, then applies the default template chosen by the priority
        /// list. Used both when a restore reports failure and when it throws.
        /// </summary>
        private void RestoreDefaultTestTemplate()
        {
            m_workContext.Services.GetService<IPeriodicSaveService>().DeleteFile();
            m_testPortal.SetCurrentTestTemplate(m_testTemplatePublisher.GetDefaultTestTemplate(m_testTemplatePriorityList));
        }

        /// <summary>
        /// Only the Downloading state is followed in a loop. Any other non-Ready state gets a
        /// single notification and returns, after which the init loop keeps polling the instrument
        /// state.
        /// </summary>
        private void WaitForFirmwareUpdate()
        {
            if (m_comInstrument.GetFirmwareUpdateState() == EComFirmwareUpdateState.Downloading)
            {
                // Initial notification
                m_firmwareUpdateManager.Notify(new FirmwareUpdateStatus((FirmwareUpdateState)(Convert.ToInt32(m_comInstrument.GetFirmwareUpdateState())), m_comInstrument.GetFirmwareUpdateProgress()));

                // Starting at 0 means an unchanged zero progress sends nothing. For example,
                // readings 0, 0, 15, 15, 40 produce InProgress notifications for 15 and 40 only.
                int currentProgress = 0;
                while (m_comInstrument.GetFirmwareUpdateState() == EComFirmwareUpdateState.Downloading)
                {
                    // Notify progress if different
                    if (m_comInstrument.GetFirmwareUpdateProgress() != currentProgress)
                    {
                        currentProgress = m_comInstrument.GetFirmwareUpdateProgress();
                        // Progress updates always carry InProgress rather than the converted COM
                        // state.
                        m_firmwareUpdateManager.Notify(new FirmwareUpdateStatus(FirmwareUpdateState.InProgress, currentProgress));
                    }

                    Thread.Sleep(100);
                }

                // Final notification
                m_firmwareUpdateManager.Notify(new FirmwareUpdateStatus((FirmwareUpdateState)(Convert.ToInt32(m_comInstrument.GetFirmwareUpdateState())), m_comInstrument.GetFirmwareUpdateProgress()));
            }
            else
            {
                m_firmwareUpdateManager.Notify(new FirmwareUpdateStatus((FirmwareUpdateState)(Convert.ToInt32(m_comInstrument.GetFirmwareUpdateState())), m_comInstrument.GetFirmwareUpdateProgress()));
            }
        }

        /// <summary>
        /// Unlike Initialize, this blocks the caller until DisposeThread has finished.
        /// </summary>
        public void Dispose()
        {
            Thread disposeThread = new Thread(DisposeThread);
            disposeThread.Name = "InstrumentKernel Dispose Thread";
            disposeThread.SetApartmentState(ApartmentState.MTA);
            disposeThread.Start();
            disposeThread.Join();
        }

        /// <summary>
        /// Stops periodic saving and power management first, so no save runs while the test is
        /// stopped and the template is cleared. Services that were never created, because
        /// initialization did not reach Ready, are skipped.
        /// </summary>
        private void DisposeThread()
        {
            if (m_workContext.Services.IsRegistered<IPeriodicSaveService>())
            {
                m_workContext.Services.GetService<IPeriodicSaveService>().Dispose();
            }
            // Disposed without a check because it is created before the Ready test in
            // InitializationThread.
            m_powerManagement.Dispose();
            // Stopping a running test and clearing the template to an empty string happen only
            // when initialization ended as Operational.
            if (State == State.Operational)
            {
                // The handler is cast to ITATestCaseHandlerFwk to read RunningStatus, so it must
                // implement that interface.
                if (((ITATestCaseHandlerFwk)m_testPortal.TestCaseHandler).RunningStatus)
                {
                    m_testPortal.TestCaseHandler.TestActivationCtrl.StopTest();
                }
                m_testPortal.SetCurrentTestTemplate(string.Empty);
            }
            if (m_testPortal != null)
            {
                m_testPortal.Dispose();
            }
            // The COM instrument is released through its factory last, after the portal and
            // services that use it.
            m_comInstrumentFactory.DisposeCOMInstrument();
        }
    }
}
