/*
 * Builds the framework's objects around one shared work context created per factory instance. The
 * constructor creates that context, registers the factory itself and a busy-reason factory as
 * services in it, and builds a ProxyFactory on it. Many Create methods pass the same context into
 * what they build, and two of them return an interceptor proxy around their target instead of the
 * raw object. The constructor also attaches a profiling trace listener once per process. Candidate
 * template engines get a global context made unique by a static counter shared by every instance.
 */
using System;
using System.Diagnostics;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.ObjectDelivery;
using Ralsanex.Protocol.Instrument.Framework.SwServices.Console;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.Instrument;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Address = Ralsanex.Kernos.IO.RalleLix.Address;
using InstrumentState = Ralsanex.Kernos.Instrument.State;
using FrameworkBusyReasonFactory =
    Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.FrameworkBusyReasonFactory;
using IApiMutex = Ralsanex.Protocol.Instrument.Framework.Database.IMutexWithOwnerCapability;
using IDbTestPortal = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IDbTestPortal;
using IFrameworkBusyReasonFactory =
    Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IFrameworkBusyReasonFactory;
using IObjectShipmentManager = Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery.IObjectShipmentManager;
using IProtocolInstrument = Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument.IProtocolInstrument;
using IInstrumentFailureNotifier = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IInstrumentFailureNotifier;
using IConfirmationTokenProvider = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IConfirmationTokenProvider;

using ICtrlTestPortal = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ICtrlTestPortal;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework
{
    /// <summary>
    /// Members are implemented explicitly, so most Create methods can only be called through an
    /// IFrameworkClassFactory reference; CreateAlarmErrorEnumTranslationService and
    /// CreateFirmwareUpdateManager are also public on the class.
    /// </summary>
    [CoverageExcludeAttribute]
    class FrameworkClassFactory : IFrameworkClassFactory
    {
        /// <summary>
        /// One context per factory instance; CreateWorkContext hands back this same object rather
        /// than a new one.
        /// </summary>
        private readonly IWorkContext m_workContext;
        /// <summary>
        /// Built on m_workContext and returned unchanged by GetProxyFactory, so every proxy made
        /// through it shares this factory's context.
        /// </summary>
        private readonly ProxyFactory m_proxyFactory;
        /// <summary>
        /// Static, so one listener serves all factory instances; s_profilingLock guards the null
        /// check and the assignment together so concurrent constructors add it only once.
        /// </summary>
        private static TextWriterTraceListener s_profilingWriter;
        private static readonly object s_profilingLock = new object();

        internal FrameworkClassFactory()
        {
            m_workContext = new WorkContext<ServicesFactory>();
            // Registers the factory under its interface type, so code holding the context can
            // resolve this factory from it.
            m_workContext.Services.RegisterService(this, typeof(IFrameworkClassFactory));
            m_workContext.Services.RegisterService(new FrameworkBusyReasonFactory(),typeof(IFrameworkBusyReasonFactory));
            m_proxyFactory = new ProxyFactory(m_workContext);
            // Looger For Profiling
            lock (s_profilingLock)
            {
                if (s_profilingWriter == null)
                {
                    // Fixed absolute path; opening the file depends on that directory being
                    // writable on the machine.
                    TextWriterTraceListener myWriter = new TextWriterTraceListener("C:\\ProfilingData\\Profiling.txt");
                    // Trace.Listeners is process-wide, so every Trace call in the process is written to
                    // this file, and the listener is added only once for all factories. The constructor fails if the
                    // listener cannot open the file.
                    Trace.Listeners.Add(myWriter);
                    // Assigned only after the listener was built and added, so if its constructor
                    // throws, the field stays null and the next factory tries again.
                    s_profilingWriter = myWriter;
                }
            }
        }

        #region IFrameworkClassFactory Members


        /// <summary>
        /// The portal is marked activated before it is wrapped, and the caller receives the proxy,
        /// not the CtrlTestPortalApplied itself.
        /// </summary>
        ICtrlTestPortal IFrameworkClassFactory.CreateCtrlTestPortal(Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IDbTestPortal dbTestPortal, IObjectShipmentManager shipmentManager, string testName,
            ITestTemplateProvider testTemplateProvider)
        {
            // The applied engine's object id uses testName as the global context and empty strings
            // for the other two parts; the cast to the interface is needed because that method is
            // implemented explicitly.
            CtrlTestPortalApplied controlTestContext = new CtrlTestPortalApplied(dbTestPortal, shipmentManager, m_workContext, testName,testTemplateProvider,
                ((IFrameworkClassFactory) this).CreateTestTemplateEngineApplied(new DbObjectID(testName, "", "")));

            ((IActivationAware)controlTestContext).IsActivated = true;

            // Interceptor types are passed in this order, with the CompleteCoverage hook and an
            // empty array of extra interfaces.
            return m_proxyFactory.CreateInterfaceProxyWithTarget<ICtrlTestPortal>(controlTestContext,
                new[] { InterceptorType.Validator, default(InterceptorType), InterceptorType.InstrumentStateValidator },
                ProxyGenerationHookType.CompleteCoverage, new Type[0]);
        }

        ISuspendResumeManager IFrameworkClassFactory.CreateSuspendResumeNotifier(InstrumentState instrumentState)
        {
            return new SuspendResumeManager(instrumentState);
        }

        ITestReadyController IFrameworkClassFactory.CreateTestReadyNotifier()
        {
            return new TestReadyNotifier();
        }

        IInstrumentFailureNotifier IFrameworkClassFactory.CreateInstrumentFailureNotifier()
        {
            return new InstrumentFailureNotifier();
        }

        /// <summary>
        /// Create a new busy notifier.
        /// </summary>
        IBusyStateController IFrameworkClassFactory.CreateBusyNotifier()
        {
            // Unlike the other notifiers above, the busy manager receives the shared work context.
            return new TestBusyStateManager(m_workContext);
        }

        ITestTemplateProvider IFrameworkClassFactory.CreateTestTemplateProvider()
        {
            return new TestTemplateProvider();
        }

        Ralsanex.Protocol.Instrument.Framework.Instrument.ITestTemplatePublisher IFrameworkClassFactory.CreateTestTemplatePublisher(ITestTemplateProvider testTemplateProvider,
            string path, bool searchSubDirectories)
        {
            // The publisher looks under path for files matching *.template.xml, in subdirectories
            // too only when searchSubDirectories is true.
            return new TestTemplatePublisher(testTemplateProvider, new FileAssemblyLoader(),
                new ApplicationExtensionDirectorySource(path, "*.template.xml", searchSubDirectories),
                m_workContext);
        }

        ITestConstructionService IFrameworkClassFactory.CreateTestConstructionService()
        {
            return new TestConstructionService(m_workContext);
        }


        ITestBluePrint IFrameworkClassFactory.CreateTestBluePrint()
        {
            return new TestBluePrint();
        }

        ITestBluePrint IFrameworkClassFactory.CreateAppliedTestBluePrintFromCopy(ITestBluePrint copy)
        {
            // The cast throws InvalidCastException unless copy is a TestBluePrint; a null copy
            // gets through the cast and fails at source.Root.
            TestBluePrint source = (TestBluePrint)copy;
            AppliedTestBluePrint blueprint = new AppliedTestBluePrint();

            // Only the root is copied, via Copy(true); when the source root is null the new
            // blueprint keeps its default root.
            if (source.Root != null)
                blueprint.Root = (ITestBluePrintComposite)source.Root.Copy(true);
            return blueprint;
        }


        #endregion

        /// <summary>
        /// Create a new TranslationService that's used to translated module inventory to truly userfriendly user error messages   
        /// </summary>
        public IAlarmErrorEnumTranslationService CreateAlarmErrorEnumTranslationService()
        {
            return new AlarmErrorEnumTranslationService();
        }
        /// <summary>
        /// Static, so numbering is shared across all factory instances; it starts at 1 and grows by
        /// one per candidate engine.
        /// </summary>
        private static int m_candidateTestId = 1;

        IPeriodicSaveService IFrameworkClassFactory.CreatePeriodicSaveService()
        {
            PeriodicSaveService target =new PeriodicSaveService(m_workContext);
            // Same proxy call as for the control portal but with the Selective hook and a
            // different interceptor list.
            return m_proxyFactory.CreateInterfaceProxyWithTarget<IPeriodicSaveService>(target,
                new[] { default(InterceptorType), InterceptorType.InstrumentStateValidator },
                ProxyGenerationHookType.Selective, new Type[0]);
        }

        ProtocolInstrumentCommand IFrameworkClassFactory.CreateInstrumentCommand(IProtocolInstrument instrument)
        {
            return new ProtocolInstrumentCommand(instrument);
        }

        IInstrumentConfiguration IFrameworkClassFactory.CreateInstrumentConfiguration(string deployPath, Address address)
        {
            return new InstrumentConfiguration(deployPath, address);
        }


        IPowerManagement IFrameworkClassFactory.CreatePowerManagement(IProtocolInstrument protocolInstrument, ISuspendResumeManager suspendResumeManager)
        {
            return new PowerManagement(m_workContext, protocolInstrument, suspendResumeManager);
        }

        ITestCanvasComponent IFrameworkClassFactory.CreateTestCanvasComponent(ITestCanvasFwk ownerTestCanvas, ITestCanvasNodeId nodeId, ITestFeatureID categoryId, bool isRoot, bool isLeaf)
        {
            return new TestCanvasComponent (ownerTestCanvas, nodeId, categoryId, isRoot, isLeaf);
        }

        IDbTestPortal IFrameworkClassFactory.CreateDbTestPortal()
        {
            return new DbTestPortal();
        }

        IWorkContext IFrameworkClassFactory.CreateWorkContext()
        {
            return m_workContext;
        }

        IHardwareConfigurationFwk IFrameworkClassFactory.CreateTestFeatureHardwareConfiguration(IComProtocolInstrument instrument)
        {
            return new HardwareConfiguration(instrument);
        }


        /// <summary>
        /// Uses the workContext argument, not this factory's own context; CreateModuleInventory and
        /// CreateConfirmationTokenProvider do the same.
        /// </summary>
        TATestCaseHandler IFrameworkClassFactory.CreateTestCaseHandler(FrameworkTypes.BaseApplication.ICtrlTestPortal testPortal,
            IWorkContext workContext, IDbObjectID testAppContext)
        {
            return new TATestCaseHandler(testPortal, workContext,
                testAppContext);
        }

        TAModuleInventory IFrameworkClassFactory.CreateModuleInventory(IWorkContext workContext, IDbObjectID testAppContext)
        {
            return new TAModuleInventory(workContext, testAppContext);
        }

        /// <summary>
        /// Creates a test template engine that is going to be used by an applied test.
        /// </summary>
        /// <param name="testContext">The test context.</param>
        ITestTemplateEngine IFrameworkClassFactory.CreateTestTemplateEngineApplied(IDbObjectID testContext)
        {
            return new TestTemplateEngineApplied(m_workContext, testContext);
        }
        /// <summary>
        /// Creates a test template engine that is going to be used by an candidate test.
        /// </summary>
        /// <param name="testContext">The test context.</param>
        ITestTemplateEngine IFrameworkClassFactory.CreateTestTemplateEngineCandidate(IDbObjectID testContext)
        {
            // Example: with GlobalContext "TestA" and the counter at 1, the id becomes
            // "TestA.Candidate1" and the counter moves to 2, so the next candidate for "TestA"
            // gets "TestA.Candidate2"; InTestContext and ObjectName are copied unchanged.
            return new TestTemplateEngineCandidate(m_workContext, new DbObjectID(testContext.GlobalContext + ".Candidate" + m_candidateTestId++,
                                                                     testContext.InTestContext, testContext.ObjectName));
        }

        IObjectShipmentFactory IFrameworkClassFactory.CreateObjectShipmentFactory()
        {
            return new ObjectShipmentFactory();
        }

        IDatabaseFactory IFrameworkClassFactory.CreateDatabaseFactory()
        {
            return new DatabaseFactory(m_workContext);
        }

        IApiMutex IFrameworkClassFactory.CreateAPIMutex()
        {
            // Each call returns a separate mutex instance, so callers that share one must share
            // the returned object.
            return new MutexWithOwnerCapability();
        }

        IProxyFactory IFrameworkClassFactory.GetProxyFactory()
        {
            return m_proxyFactory;
        }

        IConfirmationTokenProvider IFrameworkClassFactory.CreateConfirmationTokenProvider(IWorkContext workContext)
        {
            return new ConfirmationTokenProvider(workContext);
        }

        /// <summary>
        /// Public, and built without the shared work context.
        /// </summary>
        public IFirmwareUpdateManager CreateFirmwareUpdateManager()
        {
            return new FirmwareUpdateManager();
        }
    }
}
