/*
 * Implements an interface test feature that fills and enables the interface nodes on the test
 * canvas and owns the interface browsers. The constructor pulls interface capabilities from the
 * module capability manager and casts the factory to IInterfaceFactory, and every canvas call uses
 * both. PrepareTestCanvas adds one node per configured interface type, and CleanTestCanvas removes
 * them by category. EnableTestCanvasElements enables each node from its capability, combined with
 * four mixed-interface flags for some types. DisableNotAllowedInterfaces only sets those flags, so
 * its effect reaches the canvas the next time EnableTestCanvasElements runs.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class TFInterface : TestFeature, ITFInterface, ITestCanvasElement
    {
        /// <summary>
        /// The reference is fixed at construction; its per-rate flags decide which canvas nodes may
        /// be enabled.
        /// </summary>
        private readonly IInterfaceCapabilities m_interfaceCapabilities;
        private readonly IInterfaceFactory m_factory;
        /// <summary>
        /// The browsers stay null until DoCreateBrowsers runs, so the ITFInterface browser
        /// properties return null before that.
        /// </summary>
        private ITFInterfaceBrowser m_browser;
        private ITFInterfaceBrowserTx m_browserTx;
        private ITFInterfaceBrowserRx m_browserRx;
        private ITFInterfaceBrowserRx m_browserRx2;

        /// <summary>
        /// These are mixed-interface exclusion flags set by DisableNotAllowedInterfaces. A true
        /// flag keeps that node disabled even when the capability allows the rate, and all four
        /// start false.
        /// </summary>
        private bool m_ds3Disabled;
        private bool m_e4Disabled;
        private bool m_e3Disabled;
        private bool m_sts1eDisabled;

        public TFInterface(ITestFeatureFactory factory, IWorkContext workContext, TransmissionDirection direction)
            : base(factory, workContext, direction)
        {
            m_interfaceCapabilities = workContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<IInterfaceCapabilities>();
            // Guards against the catalog yielding no interface capabilities, which every enable
            // call in EnableTestCanvasElements reads.
            Guard.ThrowIfParamNull(m_interfaceCapabilities, "m_interfaceCapabilities");

            // A factory that isn't an IInterfaceFactory makes this cast throw
            // InvalidCastException.
            m_factory = (IInterfaceFactory)factory;
        }

        void ITestCanvasElement.PrepareTestCanvas(ITestCanvas canvas)
        {
            // Each node is added with the feature id as its category, which is the key
            // CleanTestCanvas removes by.
            foreach(InterfaceType interfaceType in m_factory.ConfigList)
            {
                canvas.AddNode(m_factory.NodeId(interfaceType), m_factory.TestFeatureId, false, false);
            }
        }

        void ITestCanvasElement.EnableTestCanvasElements(ITestCanvas canvas)
        {
            // A node is enabled exactly when its rate capability is on, and Ds3, E3, E4 and Sts1e
            // also need their exclusion flag to be false. For example, after
            // DisableNotAllowedInterfaces(E4) the Ds3 node stays off even when Ds3RateEnabled is
            // true, while E3 follows its capability alone.
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Ds1), m_interfaceCapabilities.Ds1RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Ds3), m_interfaceCapabilities.Ds3RateEnabled && !m_ds3Disabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.E1), m_interfaceCapabilities.E1RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.E2), m_interfaceCapabilities.E2RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.E3), m_interfaceCapabilities.E3RateEnabled && !m_e3Disabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.E4), m_interfaceCapabilities.E4RateEnabled && !m_e4Disabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Sts1e), m_interfaceCapabilities.Sts1eRateEnabled && !m_sts1eDisabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Sts3e), m_interfaceCapabilities.Sts3eRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Stm0e), m_interfaceCapabilities.Stm0eRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Stm1e), m_interfaceCapabilities.Stm1eRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Oc3), m_interfaceCapabilities.Oc3RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Oc12), m_interfaceCapabilities.Oc12RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Oc48), m_interfaceCapabilities.Oc48RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Oc192), m_interfaceCapabilities.Oc192RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Oc768), m_interfaceCapabilities.Oc768RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Stm1), m_interfaceCapabilities.Stm1RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Stm4), m_interfaceCapabilities.Stm4RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Stm16), m_interfaceCapabilities.Stm16RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Stm64), m_interfaceCapabilities.Stm64RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Stm256), m_interfaceCapabilities.Stm256RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Otu3), m_interfaceCapabilities.Otu3RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType.Otu4), m_interfaceCapabilities.Otu4RateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._10BaseT), m_interfaceCapabilities._10BaseTRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._100BaseT), m_interfaceCapabilities._100BaseTRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._100BaseX), m_interfaceCapabilities._100BaseXRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._1000BaseT), m_interfaceCapabilities._1000BaseTRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._1000BaseX), m_interfaceCapabilities._1000BaseXRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._10GbLan), m_interfaceCapabilities._10GbLanRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._10GbWan), m_interfaceCapabilities._10GbWanRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._40Gb), m_interfaceCapabilities._40GbRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._100Gb), m_interfaceCapabilities._100GbRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._1x), m_interfaceCapabilities._1xRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._2x), m_interfaceCapabilities._2xRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._4x), m_interfaceCapabilities._4xRateEnabled);
            canvas.SetNodeEnable(m_factory.NodeId(InterfaceType._10x), m_interfaceCapabilities._10xRateEnabled);
        }

        void ITestCanvasElement.CleanTestCanvas(ITestCanvas canvas)
        {
            // Removes every node in the category keyed by this feature's id, which undoes
            // PrepareTestCanvas.
            canvas.RemoveNodesFromCategory(m_factory.TestFeatureId);
        }

        /// <summary>
        /// This feature adds no test-application dependencies, no error or alarm translations, no
        /// polymorphic serializer entries and no common data, so these hooks stay empty.
        /// </summary>
        protected override void DoAddTestAppNodeDependencies()
        {
        }

        protected override void DoCreateBrowsers()
        {
            // The factory builds each browser from this feature, and the ITFInterface properties
            // below hand out these same instances.
            m_browser = m_factory.CreateTestFeatureBrowser(this);
            m_browserTx = m_factory.CreateTestFeatureBrowserTx(this);
            m_browserRx = m_factory.CreateTestFeatureBrowserRx(this);
            m_browserRx2 = m_factory.CreateTestFeatureBrowserRx(this);
        }

        protected override void DoRemoveErrorsAndAlarmsTranslation()
        {
        }
        protected override void DoCreateErrorsAndAlarmsTranslations()
        {
        }
        protected override void DoPopulatePolymorphicSerializer()
        {
        }
        protected override void DoUnpopulatePolymorphicSerializer()
        {
        }
        protected override void DoStoreCommonData(IWhiteboardService storageService)
        {
        }
        protected override void DoRetrieveCommonData(IWhiteboardService retrievalService)
        {
        }

        ITFInterfaceBrowser ITFInterface.Browser => m_browser;
        ITFInterfaceBrowserTx ITFInterface.BrowserTx => m_browserTx;
        ITFInterfaceBrowserRx ITFInterface.BrowserRx => m_browserRx;
        ITFInterfaceBrowserRx ITFInterface.BrowserRx2 => m_browserRx2;

        void ITFInterface.DisableNotAllowedInterfaces(InterfaceType mixedInterface)
        {
            // All four flags are cleared first, so each call replaces the previous exclusions
            // rather than adding to them.
            m_ds3Disabled = false;
            m_e4Disabled = false;
            m_e3Disabled = false;
            m_sts1eDisabled = false;

            // Ds3 excludes E4 and E3, E4 excludes Ds3 and Sts1e, E3 excludes Ds3, and Sts1e
            // excludes E4. Any other type leaves all four allowed; for example, passing Oc48
            // clears every exclusion.
            switch(mixedInterface)
            {
                case InterfaceType.Ds3:
                    m_e4Disabled = true;
                    m_e3Disabled = true;
                    break;
                case InterfaceType.E4:
                    m_ds3Disabled = true;
                    m_sts1eDisabled = true;
                    break;
                case InterfaceType.E3:
                    m_ds3Disabled = true;
                    break;
                case InterfaceType.Sts1e:
                    m_e4Disabled = true;
                    break;
            }
        }
    }
}
