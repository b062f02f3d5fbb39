/*
 * Declares the framework side of a test template, which is also a change handler, control setup
 * and browser. It builds its features, interconnects, sub-element load sequence, browsers and
 * helper, and adds or removes its objects in an indexer. It holds the engine, instrument, work
 * context and construction service it runs with, and exposes activation, support, restart and
 * error injection flags.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Def.Interop;

    public interface ITestTemplateFwk : ITSElementChangeNotificationHandler, ITestTemplate, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.ICtrlTestTemplateSetup, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
    {
        /// <summary>
        /// Creates another template bound to the given engine and returns it as an
        /// ITestTemplateFwk.
        /// </summary>
        ITestTemplateFwk CreateInstance(IEngine engine);
        void SetDefaultValues();
        void CreateTF();
        void CreateTTSubElementLoadSequence();
        void CreateTFInterconnect();
        void AddTTObjectsToIndexer();
        void RemoveTTObjectsFromIndexer();
        void InitializeHardwareConfig();
        void CreateBrowsers();
        void CreateTTHelper();
        void DisposeTF();

        ITestConstructionService TestConstructionService { get; set; }
        IWorkContext WorkContext { get; set; }
        IComProtocolInstrument Instrument { get; set; }

        bool IsActivated { get; set; }
        bool HasTestFeatureList { get; }
        IEngine Engine { get; set; }

        bool ObjectsIncludedInIndexer { get; }
        bool UsesCentralizedErrorInjection { get; }

        void PropagateChanges(ITestSetupElement element);
        void ApplyTest(ITestTemplateFwk testTemplateToApply);
        void UpdateGlobalContext(string newGlobalContext);

        /// <summary>
        /// Returns the default injection ID as an IDbObjectID, next to the
        /// UsesCentralizedErrorInjection flag.
        /// </summary>
        IDbObjectID GetDefaultInjectionID();

        IDbObject NotificationObject { get; }
        /// <summary>
        /// Registration and unregistration for start and stop notification are declared as a
        /// separate pair of calls.
        /// </summary>
        void RegisterForStartStopNotification();
        void UnregisterForStartStopNotification();
        bool IsTemplateSupported();
        bool MustRestartTestIfPossible();
    }
}
