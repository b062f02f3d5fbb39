/*
 * Provides the shared base for protocol instruments. It uses the constructor address and a
 * space-separated parameter string to pick demo, target-simulation or live mode, then builds a
 * capabilities manager and an InstrumentKernel that many members delegate to. Suspend and resume
 * calls each run on their own MTA thread, and the instrument state is read back from the COM
 * instrument afterwards. The COM factory creates the specialized COM instrument inside an
 * activation context and returns an intercepting proxy. An optional SCPI controller is loaded by
 * reflection on demand and is uninitialized during disposal, before the kernel is disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.SwServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.Utils;

using Scpi = Ralsanex.Protocol.Instrument.FrameworkTypes.Scpi;

namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    /// <summary>
    /// this class provides a skeleton for the Protocol Instruments.
    /// </summary>
    [ComVisible(true)]
    [CoverageExclude]
    public abstract class ProtocolInstrument : ModuleInstrument, IProtocolInstrument, IDispatchScpiControllerProvider, IComInstrumentFactory
    {
        #region Specific Parameters constants

        /// <summary>
        /// These prefixes are matched case-insensitively against each token of the specific
        /// parameter string. A token only has to start with one, so '/demoX' also counts as
        /// '/demo'.
        /// </summary>
        private const string ModuleAddressArgumentIdentifier = "/url:";
        private const string DemoModeArgumentIdentifier = "/demo";
        private const string SimTargArgumentIdentifier = "/simtarg"; 

        #endregion

        private FrameworkClassFactory m_fwFactory;       
        /// <summary>
        /// Created by Initialize. The notifier, portal, state and COM instrument members read
        /// through it, so they can only be used once Initialize has run.
        /// </summary>
        private InstrumentKernel m_instrumentKernel;
        /// <summary>
        /// Set only when the constructor receives a real Address, and OnModuleManifestChanged
        /// replays them with that address. When the address comes from the parameters instead,
        /// these stay false and initialization happens at once.
        /// </summary>
        private readonly bool m_shouldInitializeInDemoMode;
        private readonly bool m_shouldInitializeInTargetSimulation;
        private Address m_address;
        private ModuleManifest m_moduleManifest;
        private IProtocolModuleCapabilitiesManager m_moduleCapabilitiesManager;
        /// <summary>
        /// Holds the controller created by GetDispatchInterface. OnDisposed uninitializes it only
        /// when it is non-null.
        /// </summary>
        private object m_scpiController;
        /// <summary>
        /// The raw specialized COM object, kept so DisposeCOMInstrument can release it. Callers
        /// only ever receive the intercepting proxy.
        /// </summary>
        private IComProtocolInstrument m_comInstrument;
        /// <summary>
        /// Created in CreateCOMInstrument, so DisposeCOMInstrument must be called after that.
        /// </summary>
        private IActivationContext m_activationContext;
        /// <summary>
        /// True only while OnDisposed runs, and reset in its finally block even when disposal
        /// throws.
        /// </summary>
        private bool m_isDisposing;


        /// <summary>
        /// Hooks for derived instruments: the COM object, a manifest for construction without an
        /// Address, the capabilities manager, where the SCPI controller lives, the template
        /// priority list handed to the kernel, and the manifest name used for the activation
        /// context.
        /// </summary>
        protected abstract IComProtocolInstrument CreateSpecializedInstrument();
        protected abstract ModuleManifest CreateDemoModuleManifest();
        protected abstract IProtocolModuleCapabilitiesManager CreateModuleCapabilityManager();
        protected abstract ScpiControllerInfo GetScpiControllerAssemblyInfo();
        protected abstract string[] DoGetTestTemplatePriorityList();

        protected abstract string GetManifestName();

        /// <summary>
        ///     Initializes a new instance of the ProtocolInstrument class.
        ///     Use this constructor for deserialized Ralsanex Modules.
        /// </summary>
        /// <param name="address">The Ralsanex Rallelix Module address in string representation</param>
        /// <param name="context">The context to use</param>
        protected ProtocolInstrument(object address, Context context)
            :this(address, context, null)
        {
        }
            
        /// <summary>
        ///     Initializes a new instance of the ProtocolInstrument class.
        ///     This constructor supports specific parameters.
        /// </summary>
        /// <param name="address">The Ralsanex Rallelix Module address in string representation or 'no' address if in demo mode or in simulator mode</param>
        /// <param name="context">The context to use</param>
        /// <param name="specificParameters">A space separated string of specific parameters</param>
        /// <exception cref="ArgumentException">thrown when nor 'address' nor '/url:' nor '/demo' where provided</exception>
        protected ProtocolInstrument(object address, Context context, object specificParameters)
            :base(address, context)
        {
            // Both flags stay false when specificParameters is null or is not a string.
            bool localIsDemoMode = false, localIsTargetSimulation = false;
            Address addressFromSpecificParams = null;
            
            string paramString = specificParameters as string;
            if (paramString != null)
            {
                // Splitting on single spaces leaves empty tokens where spaces are doubled; these
                // match no prefix and are ignored. Example: '/url:rallelix:C.L.U.S /simtarg'
                // yields a parsed address, demo false and simulation true.
                ParseSpecificParams(paramString.Split(' '), out localIsDemoMode, out localIsTargetSimulation,
                                    out addressFromSpecificParams);
            }

            // A real Address defers initialization: only the flags are stored here, and
            // OnModuleManifestChanged initializes with the manifest it receives. Any '/url:'
            // address is ignored on this path.
            m_address = address as Address;
            if (m_address != null)
            {
                m_shouldInitializeInDemoMode = localIsDemoMode;
                m_shouldInitializeInTargetSimulation = localIsTargetSimulation;
            }
            else
            {
                // Without an Address, initialization happens now against the derived class's demo
                // manifest, and construction fails unless '/demo' or '/url:' was given.
                InitializeBasedOnSpecificParameters(localIsDemoMode, localIsTargetSimulation,
                                                    addressFromSpecificParams);
            }
        }

        /// <summary>
        ///     Initializes a new instance of the ProtocolInstrument class.
        ///     Use this constructor only for test purposes, for instance with the Instrument Service Console or with FitNesse. 
        /// </summary>
        /// <param name="address">An actual address corresponding to a Ralsanex Rallelix Module</param>
        /// <param name="moduleManifest">A manifest describing the module</param>
        /// <param name="isDemoMode">
        ///     A Boolean indicating if the created instance should be run in demo mode (True) or not (False)
        /// </param>
        /// <param name="restoreToDefault">
        ///   A Boolean indicating if the created instance should start from a default configuration, or a previously saved one
        /// </param>
        protected ProtocolInstrument(object address, ModuleManifest moduleManifest, bool isDemoMode,
                                     bool restoreToDefault)
            : base(null, null)
        {
            // The cast throws InvalidCastException for a non-Address argument, while null passes
            // through. Unlike the other constructors, this one uses the given manifest directly
            // and passes restoreToDefault on to the kernel.
            m_address = (Address) address;
            Initialize(moduleManifest, isDemoMode, restoreToDefault);
        }

        #region IProtocolInstrument Members

        /// <summary>
        /// Like the other kernel-backed members, this throws NullReferenceException if read before
        /// Initialize has created the kernel.
        /// </summary>
        IProtocolInstrumentTestPortal IProtocolInstrument.ProtocolInstrumentTestPortal
        {
            get { return m_instrumentKernel.ProtocolInstrumentTestPortal; }
        }

        IComProtocolInstrument IProtocolInstrument.ComInstrument
        {
            get { return m_instrumentKernel.ComInstrument; }
        }

        IProtocolModuleCapabilitiesManager IProtocolInstrument.ModuleCapabilitiesManager
        {
            get { return m_moduleCapabilitiesManager; }
        }

        IFirmwareUpdateNotifier IProtocolInstrument.FirmwareUpdateNotifier
        {
            get { return m_instrumentKernel.FirmwareUpdateNotifier; }
        }

        ISuspendResumeNotifier IProtocolInstrument.SuspendResumeNotifier
        {
            get { return m_instrumentKernel.SuspendResumeNotifier; }
        }

        IInstrumentFailureNotifier IProtocolInstrument.InstrumentFailureNotifier
        {
            get { return m_instrumentKernel.InstrumentFailureNotifier; }
        }

        public bool IsDisposing
        {
            get { return m_isDisposing; }
        }

        void IProtocolInstrument.Suspend()
        {
            Suspend(false);
        }

        void IProtocolInstrument.Resume()
        {
         
            // Runs on a dedicated MTA thread and blocks until that thread ends. OnResume traces
            // and swallows failures, so this call never reports them.
            var thread = new Thread(OnResume);
            
            thread.Name = "Resume application Thread";
            thread.SetApartmentState(ApartmentState.MTA);
            thread.Start();

            thread.Join();
        }

        public void Suspend(bool exitFromCriticalPower)
        {

            // An exception from the worker thread is captured here and rethrown on the calling
            // thread after Join, so callers do see suspend failures.
            Exception suspendError = null;
            var thread = new Thread(() =>
            {
                try
                {
                    OnSuspend(exitFromCriticalPower);
                }
                catch (Exception ex)
                {
                    suspendError = ex;
                }
            });

            thread.Name = "Suspend application Thread";
            thread.SetApartmentState(ApartmentState.MTA);
            thread.Start();

            thread.Join();

            if (suspendError != null)
            {
                throw suspendError;
            }
        }


        /// <summary>
        /// Starts the resume on an MTA thread and returns without waiting. The callback runs on
        /// that worker thread after OnResume, even when the resume failed and was only traced.
        /// </summary>
        public void AsyncResume(System.Action resumeCompletedCallback)
        {

            var thread = new Thread(() => OnResume(resumeCompletedCallback));

            thread.Name = "Resume application Thread";
            thread.SetApartmentState(ApartmentState.MTA);
            thread.Start();
        }
        #endregion

        #region Specific Parameters methods
        /// <summary>
        /// Uses List.Find, so only the first token starting with each prefix counts, and matching
        /// ignores case. A null or empty collection leaves every output at its default.
        /// </summary>
        private static void ParseSpecificParams(ICollection<string> specificParams,
                                                out bool isDemoMode, out bool isTargetSimulation, out Address moduleAddress)
        {
            isDemoMode = false;
            isTargetSimulation = false;
            moduleAddress = null;

            var paramList = new List<string>();

            if (specificParams != null && specificParams.Count > 0)
            {
                paramList.AddRange(specificParams);

                string addressArg = paramList.Find(arg =>
                                                   arg.StartsWith(ModuleAddressArgumentIdentifier,
                                                                  StringComparison.OrdinalIgnoreCase));

                if (!string.IsNullOrEmpty(addressArg))
                {
                    // Everything after '/url:' is parsed: '/url:rallelix:C.L.U.S' passes
                    // 'rallelix:C.L.U.S' to Address.Parse. A null result is rejected with an
                    // ArgumentException that names the token.
                    string addressString = addressArg.Substring(ModuleAddressArgumentIdentifier.Length);
                    moduleAddress = Ralsanex.Kernos.IO.RalleLix.Address.Parse(addressString);
                    Guard.ThrowIfTrue(moduleAddress == null,
                                      new ArgumentException(
                                          "Module address command line parameters must conform to the following format: '/url:rallelix:C.L.U.S'",
                                          addressArg));
                }

                string demoToken = paramList.Find(arg =>
                                                  arg.StartsWith(DemoModeArgumentIdentifier,
                                                                 StringComparison.OrdinalIgnoreCase));

                if (!string.IsNullOrEmpty(demoToken))
                {
                    isDemoMode = true;
                }

                string simTargToken = paramList.Find(arg =>
                                                     arg.StartsWith(SimTargArgumentIdentifier,
                                                                    StringComparison.OrdinalIgnoreCase));

                if (!string.IsNullOrEmpty(simTargToken))
                {
                    isTargetSimulation = true;
                }
            }
        }
        #endregion
        /// <summary>
        /// Replays the flags and address stored by the constructor against the manifest supplied
        /// here; being sealed, derived instruments cannot change this path.
        /// </summary>
        protected sealed override void OnModuleManifestChanged(ModuleManifest moduleManifest)
        {
            InitializeBasedOnSpecificParameters(moduleManifest, m_shouldInitializeInDemoMode, m_shouldInitializeInTargetSimulation, m_address);
        }

        private void InitializeBasedOnSpecificParameters(bool isDemoMode, bool isTargetSimulation, Address specificParamAddress)
        {
            ModuleManifest moduleManifest = CreateDemoModuleManifest();
            InitializeBasedOnSpecificParameters(moduleManifest, isDemoMode, isTargetSimulation, specificParamAddress);
        }

        /// <summary>
        /// '/demo' takes precedence: the manifest is used as is and no address is applied. Given an
        /// address, it is stamped onto both the field and the manifest, then '/simtarg' selects the
        /// same demo-mode kernel flag and its absence selects a live kernel. restoreToDefault is
        /// always false here.
        /// </summary>
        private void InitializeBasedOnSpecificParameters(ModuleManifest moduleManifest, bool isDemoMode, bool isTargetSimulation, Address specificParamAddress)
        {
            if (isDemoMode)
            {
                Initialize(moduleManifest, true, false);
            }
            else if (specificParamAddress != null)
            {
                // This situation seems to be useful for test only, to create an instrument and 
                // use its module manifest converted to an object declared in the otdr definition. 
                m_address = specificParamAddress;
                moduleManifest.Address = specificParamAddress;

                if (isTargetSimulation)
                {
                    Initialize(moduleManifest, true, false);
                }
                else
                {
                    Initialize(moduleManifest, false, false);
                }
            }
            else
            {
                Guard.Throw(new ArgumentException(
                                "The instrument was created in a way that is not supported! You must specify either '/demo' or '/url:rallelix:C.L.U.S' and optionally '/simtarg' as construction parameters.",
                                "specificParameters"));
            }
        }

        private static string DeployPath
        {
            get
            {
                var localAssemblyName = Assembly.GetExecutingAssembly().GetName();
                string path = Path.GetDirectoryName(localAssemblyName.CodeBase);
                var assemblyPath = path.Replace(@"file:\", string.Empty).Replace("file:", string.Empty);
                return assemblyPath;
            }
        }

        /// <summary>
        /// Order matters. The capabilities manager is created and initialized with the manifest
        /// before the kernel receives it, and the kernel is constructed before its Initialize is
        /// called with the deploy path.
        /// </summary>
        private void Initialize(ModuleManifest moduleManifest, bool isDemoMode, bool restoreToDefault)
        {
            m_moduleManifest = moduleManifest;
            m_moduleCapabilitiesManager = CreateModuleCapabilityManager();
            m_moduleCapabilitiesManager.Initialize(moduleManifest);
            m_fwFactory = new FrameworkClassFactory();
            m_instrumentKernel = new InstrumentKernel(this, m_fwFactory, m_address, isDemoMode, m_moduleCapabilitiesManager, restoreToDefault, DoGetTestTemplatePriorityList());

            m_instrumentKernel.Initialize(DeployPath);
        }

        /// <summary>
        ///     Gets an object that represents an instance of the module manifest class related to the instrument. 
        /// </summary>
        /// <value>
        ///     The module manifest.
        /// </value>
        [CoverageExclude]
        public sealed override object ModuleManifest { get { return m_moduleManifest; } }


        // This property is only for use in unit tests
        internal IWorkContext WorkContextForTests { get { return m_instrumentKernel.WorkContext; } }
        ICtrlTestPortal IProtocolInstrument.CtrlTestPortal { get { return m_instrumentKernel.CtrlTestPortal; } }

        public IComProtocolInstrument ComInstrument { get { return m_instrumentKernel.ComInstrument; } }


        #region IInstrument Members
        #region Status Checking

        /// <summary>
        /// UpdateInstrumentState runs even when the COM suspend throws, so the kernel state follows
        /// whatever the COM instrument reports afterwards. The exception still propagates to
        /// Suspend.
        /// </summary>
        private void OnSuspend(bool exitFromCriticalPower)
        {
            try
            {
                ComInstrument.Suspend(exitFromCriticalPower);
            }
            finally
            {
                UpdateInstrumentState();
            }
        }

        /// <summary>
        /// Failures are only written to Trace, and the state is refreshed either way.
        /// </summary>
        private void OnResume()
        {
            try
            {
                ComInstrument.Resume();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("CSharp Instrument: Resume Failure: Exception = {0}", ex));
            }
            finally
            {
                UpdateInstrumentState();
            }
        }

        private void OnResume(System.Action resumeCompletedCallback)
        {
            OnResume();
            resumeCompletedCallback();
        }


        /// <summary>
        /// Maps the COM state onto the kernel state. Suspended maps to Suspended, in service and
        /// out of service both map to Operational, and error maps to Error. Any other value leaves
        /// the kernel state unchanged.
        /// </summary>
        private void UpdateInstrumentState()
        {
            EComInstrumentState state = ComInstrument.GetInstrumentState();
            switch (state)
            {
                case EComInstrumentState.eSuspended:
                    m_instrumentKernel.State = State.Suspended;
                    break;
                case EComInstrumentState.eInService:
                case EComInstrumentState.eOutOfService:
                    m_instrumentKernel.State = State.Operational;
                    break;
                case EComInstrumentState.eError:
                    m_instrumentKernel.State = State.Error;
                    break;
            }
        }


        public override State State
        {
            get { return m_instrumentKernel.State; }
        }
        #endregion



        #endregion

        /// <summary>
        /// The activation context is registered as a service, then kept active only while the
        /// specialized instrument and its proxy are created; the finally block deactivates it even
        /// if creation throws. The returned proxy wraps the raw object with an
        /// ActivationContextInterceptor over the same context.
        /// </summary>
        IComProtocolInstrument IComInstrumentFactory.CreateCOMInstrument(IWorkContext workContext)
        {
            m_activationContext = new ActivationContext(DeployPath, GetManifestName());
            workContext.Services.RegisterService(m_activationContext, typeof(IActivationContext));
            IProxyFactory proxyFactory = workContext.Services.GetService<IProxyFactory>();

            m_activationContext.Activate();
            IComProtocolInstrument comInstrumentProxy;
            try
            {
                m_comInstrument = CreateSpecializedInstrument();
                comInstrumentProxy =
                    (IComProtocolInstrument)proxyFactory.CreateComObjectInterceptors(typeof(IComProtocolInstrument),
                        m_comInstrument, new ActivationContextInterceptor(proxyFactory, m_activationContext, m_comInstrument));
            }
            finally
            {
                m_activationContext.Deactivate();
            }
            return comInstrumentProxy;
        }

        /// <summary>
        /// Mirrors CreateCOMInstrument: the raw COM object is released with FinalReleaseComObject
        /// while the activation context is active, then the context is deactivated and released.
        /// </summary>
        void IComInstrumentFactory.DisposeCOMInstrument()
        {
            m_activationContext.Activate();
            Marshal.FinalReleaseComObject(m_comInstrument);
            m_activationContext.Deactivate();
            
            m_activationContext.Release();
        }
        #region IInstrument Members

        public override Configuration DefaultConfiguration
        {
            get { throw new NotImplementedException(); }
        }

        public override Configuration CurrentConfiguration
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Disposal order: the SCPI controller, if one was created, is uninitialized first, then
        /// the kernel, then the base class. The IScpiController interface is resolved by
        /// assembly-qualified name at this point, and a missing interface or Uninitialize method is
        /// reported with an ApplicationException.
        /// </summary>
        protected sealed override void OnDisposed(EventArgs e)
        {
            m_isDisposing = true;
    
            try
            {
                if (m_scpiController != null)
                {
                    Type t = GetType();
                    Type protocolScpiControllerInterface = Type.GetType("Ralsanex.Protocol.ScpiController.Framework.IScpiController, Ralsanex.Protocol.ScpiController.Framework, Version=1.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688", false, true);
                    Guard.ThrowIfTrue(protocolScpiControllerInterface == null,
                                      new ApplicationException(string.Format(
                                          "[{0}.GetDispatchInterface] The 'Ralsanex.Protocol.ScpiController.Framework.IScpiController' interface could not be found in the currently loaded assemblies",
                                          t.Name)));

                    MethodInfo uninitializeMethod = protocolScpiControllerInterface.GetMethod("Uninitialize", new Type[0]);
                    Guard.ThrowIfTrue(uninitializeMethod == null,
                                      new ApplicationException(string.Format(
                                          "[{0}.GetDispatchInterface] The 'Ralsanex.Protocol.ScpiController.Framework.IScpiController' interface must define a 'Uninitialize()' method.",
                                          t.Name)));
                    uninitializeMethod.Invoke(m_scpiController, null);
                }

                m_instrumentKernel.Dispose();
                
                base.OnDisposed(e);
            }
            finally
            {
                m_isDisposing = false;
            }
        }

        /// <summary>
        /// Builds the SCPI controller by reflection. The derived class names an assembly and a
        /// class, the class needs a public parameterless constructor, and the shared
        /// IScpiController interface must expose Initialize(IProtocolInstrument) and
        /// GetDispatchInterface(). The controller is initialized with this instrument and its
        /// dispatch object is returned. FileNotFoundException and FileLoadException are traced and
        /// yield null; any other failure propagates.
        /// </summary>
        public object GetDispatchInterface()
        {
            ScpiControllerInfo info = GetScpiControllerAssemblyInfo();

            Guard.ThrowIfTrue(info == null,
                              new NotImplementedException(
                                  "The method 'GetScpiControllerAssemblyInfo' must return an initialized instance of the 'ScpiControllerInfo' class in all specialized instruments that need to support SCPI commands!"));

            object retVal = null;
            Type t = GetType();
            
            try
            {
                // Load the Scpi command assembly
                Assembly commandAssembly = Assembly.Load(info.AssemblyName);
                // The type lookup ignores case and returns null rather than throwing when the type
                // is absent.
                Type type = commandAssembly.GetType(info.ClassName, false, true);
                Guard.ThrowIfTrue(type == null,
                                  new ApplicationException(string.Format("[{0}.GetDispatchInterface] The type {1} could not be found in assembly {2}.", t.Name, info.ClassName, commandAssembly.FullName)));

                ConstructorInfo commandConstructor = type.GetConstructor(new Type[0]);
                Guard.ThrowIfTrue(commandConstructor == null,
                                  new ApplicationException(string.Format("[{0}.GetDispatchInterface] The type {1} does not have a parameterless constructor.", t.Name, info.ClassName)));

                // Stored before the interface checks below, so OnDisposed will still try to
                // uninitialize it if a later step here fails.
                m_scpiController = commandConstructor.Invoke(new object[0]);

                Type protocolScpiControllerInterface = Type.GetType("Ralsanex.Protocol.ScpiController.Framework.IScpiController, Ralsanex.Protocol.ScpiController.Framework, Version=1.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688", false, true);
                Guard.ThrowIfTrue(protocolScpiControllerInterface == null,
                                  new ApplicationException(string.Format(
                                      "[{0}.GetDispatchInterface] The 'Ralsanex.Protocol.ScpiController.Framework.IScpiController' interface could not be found in the currently loaded assemblies",
                                      t.Name)));

                MethodInfo initializeMethod = protocolScpiControllerInterface.GetMethod("Initialize", new Type[] { typeof(IProtocolInstrument) });
                MethodInfo getDispatchInterfaceMethod = protocolScpiControllerInterface.GetMethod("GetDispatchInterface", new Type[0]);
                
                Guard.ThrowIfTrue(initializeMethod == null || getDispatchInterfaceMethod == null,
                                  new ApplicationException(string.Format(
                                      "[{0}.GetDispatchInterface] The 'Ralsanex.Protocol.ScpiController.Framework.IScpiController' interface must define methods 'Initialize(IProtocolInstrument)' and 'GetDispatchInterface()'.",
                                      t.Name)));

                initializeMethod.Invoke(m_scpiController, new object[] {this});

                retVal = getDispatchInterfaceMethod.Invoke(m_scpiController, null);
            }
            catch (FileNotFoundException ex)
            {
                string strEx = ex.ToString();
                Trace.WriteLine(strEx);
            }
            catch (FileLoadException ex)
            {
                string strEx = ex.ToString();
                Trace.WriteLine(strEx);
            }

            return retVal;
        }

        /// <summary>
        /// Names the assembly, which is passed to Assembly.Load, and the class, which is matched
        /// ignoring case, of a derived instrument's SCPI controller.
        /// </summary>
        protected sealed class ScpiControllerInfo
        {
            public string AssemblyName { get; set; }
            public string ClassName { get; set; }
        }

        #endregion
    }
}
