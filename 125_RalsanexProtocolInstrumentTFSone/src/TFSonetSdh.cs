/*
 * Adds the SONET/SDH layer to the test framework as one test feature. PrepareTestCanvas builds a
 * canvas graph of rate nodes, higher-order path nodes and lower-order path nodes, joined by
 * counted parent-child links. EnableTestCanvasElements then switches those nodes on or off from
 * the module's capability catalog and from two rate-disable flags set through ITFSonetSdh. The Do*
 * overrides tie each node to the test apps it needs, register alarm and error enum translations
 * and serializer formatters, and remove them again in matching pairs. The Store/Retrieve pair
 * shares the Tx injection's S1Bits and SyncStatusMessage through a whiteboard entry, so
 * DoCreateBrowsers must have run before either of them.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// A test feature that also takes part in the test canvas. Canvas nodes are keyed by ids from
    /// the factory. The base TestFeature calls the protected Do* hooks, and other code reaches the
    /// browsers and rate-disable flags through the explicit ITFSonetSdh members.
    /// </summary>
    public class TFSonetSdh : TestFeature, ITFSonetSdh, ITestCanvasElement
    {
        #region Member Variables

        /// <summary>
        /// Capability set read once in the constructor. It decides which SONET and SDH canvas nodes
        /// EnableTestCanvasElements may turn on, and it is never null once construction succeeds.
        /// </summary>
        readonly ISonetSdhCapabilities m_sonetSdhCapabilities;
        /// <summary>
        /// The constructor's factory argument, cast to the SONET/SDH factory type. It supplies
        /// every canvas node id, the feature's category id and both browsers.
        /// </summary>
        readonly ISonetSdhFactory m_factory;
        
        /// <summary>
        /// Tx and Rx browsers. They stay null until DoCreateBrowsers runs, so the ITFSonetSdh
        /// browser getters and the whiteboard methods depend on that call having happened.
        /// </summary>
        ITFSonetSdhBrowserTx m_browserTx;
        ITFSonetSdhBrowserRx m_browserRx;

        /// <summary>
        /// Rate-disable flags, written only through the ITFSonetSdh setters and false by default.
        /// They gate only the rate nodes of their family, never the path nodes. A new value takes
        /// effect the next time EnableTestCanvasElements runs.
        /// </summary>
        bool m_sonetRateDisabled;
        bool m_sdhRateDisabled;

        #endregion

        /// <summary>
        /// Looks up the capability catalog through the work context's services before anything
        /// else, so a feature is never built without capabilities. The base constructor receives
        /// the same factory, context and direction.
        /// </summary>
        public TFSonetSdh(ITestFeatureFactory factory,
                          IWorkContext workContext,
                          TransmissionDirection direction)
            : base(factory, workContext, direction)
        {
            m_sonetSdhCapabilities = workContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<ISonetSdhCapabilities>();
            // Fails construction at once when the catalog has no ISonetSdhCapabilities entry.
            // Without it, every later Enable call would hit a null.
            Guard.ThrowIfParamNull(m_sonetSdhCapabilities, "m_sonetSdhCapabilities");

            // A direct cast, so a factory that does not implement ISonetSdhFactory makes
            // construction throw here rather than failing later.
            m_factory = (ISonetSdhFactory)factory;
        }

        #region Interface Implementations

        #region ITestCanvasElement

        /// <summary>
        /// Declares the whole SONET/SDH multiplexing tree on the canvas. All nodes come first, in
        /// three groups, and the links follow, so every link names nodes that already exist. Every
        /// node is added whatever the capabilities or flags are. Whether a node is usable is
        /// decided separately in EnableTestCanvasElements.
        /// </summary>
        void ITestCanvasElement.PrepareTestCanvas(ITestCanvas canvas)
        {
            // Fourteen rate nodes: five Oc, five Stm and four with an "e" suffix. Each uses
            // m_factory.TestFeatureId as its second argument, which is the category that
            // CleanTestCanvas removes.
            canvas.AddNode(m_factory.RateNodeId(RateType.Oc3), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Oc12), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Oc48), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Oc192), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Oc768), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Stm1), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Stm4), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Stm16), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Stm64), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Stm256), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Sts1e), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Sts3e), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Stm0e), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.RateNodeId(RateType.Stm1e), m_factory.TestFeatureId, false, false);

            // Twelve higher-order path nodes: six Sts and six Au kinds.
            canvas.AddNode(m_factory.HopNodeId(HoType.Sts1), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Sts3c), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Sts12c), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Sts48c), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Sts192c), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Sts768c), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Au3), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Au4), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Au44c), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Au416c), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Au464c), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.HopNodeId(HoType.Au4256c), m_factory.TestFeatureId, false, false);

            // Seven lower-order path nodes: three Vt and four Tu kinds.
            canvas.AddNode(m_factory.LopNodeId(LoType.Vt15), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.LopNodeId(LoType.Vt2), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.LopNodeId(LoType.Vt6), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.LopNodeId(LoType.Tu11), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.LopNodeId(LoType.Tu12), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.LopNodeId(LoType.Tu2), m_factory.TestFeatureId, false, false);
            canvas.AddNode(m_factory.LopNodeId(LoType.Tu3), m_factory.TestFeatureId, false, false);

            // SONET rate-to-path links. For an OcN parent and a StsMc child, the count is N/M. For
            // example, Oc768 to Sts192c gives 768/192 = 4, and Oc768 to Sts1 gives 768. A rate
            // only links to concatenations no larger than itself, which is why Oc48 has no Sts192c
            // link.
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc768), m_factory.HopNodeId(HoType.Sts768c), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc768), m_factory.HopNodeId(HoType.Sts192c), 4);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc768), m_factory.HopNodeId(HoType.Sts48c), 16);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc768), m_factory.HopNodeId(HoType.Sts12c), 64);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc768), m_factory.HopNodeId(HoType.Sts3c), 256);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc768), m_factory.HopNodeId(HoType.Sts1), 768);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc192), m_factory.HopNodeId(HoType.Sts192c), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc192), m_factory.HopNodeId(HoType.Sts48c), 4);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc192), m_factory.HopNodeId(HoType.Sts12c), 16);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc192), m_factory.HopNodeId(HoType.Sts3c), 64);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc192), m_factory.HopNodeId(HoType.Sts1), 192);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc48), m_factory.HopNodeId(HoType.Sts48c), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc48), m_factory.HopNodeId(HoType.Sts12c), 4);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc48), m_factory.HopNodeId(HoType.Sts3c), 16);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc48), m_factory.HopNodeId(HoType.Sts1), 48);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc12), m_factory.HopNodeId(HoType.Sts12c), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc12), m_factory.HopNodeId(HoType.Sts3c), 4);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc12), m_factory.HopNodeId(HoType.Sts1), 12);
            // Oc3 and Sts3e get identical links: one Sts3c or three Sts1. Sts1e can carry only a
            // single Sts1, so it has the shortest child list of the SONET rates.
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc3), m_factory.HopNodeId(HoType.Sts3c), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Oc3), m_factory.HopNodeId(HoType.Sts1), 3);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Sts3e), m_factory.HopNodeId(HoType.Sts3c), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Sts3e), m_factory.HopNodeId(HoType.Sts1), 3);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Sts1e), m_factory.HopNodeId(HoType.Sts1), 1);

            // SDH rate-to-path links follow the same rule, with Au4 counted as three Au3 units.
            // For StmN, Au4 gets N and Au3 gets 3N. For example, Stm64 gives Au4 = 64 and Au3 =
            // 192, and Au416c gives 64/16 = 4.
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm256), m_factory.HopNodeId(HoType.Au4256c), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm256), m_factory.HopNodeId(HoType.Au464c), 4);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm256), m_factory.HopNodeId(HoType.Au416c), 16);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm256), m_factory.HopNodeId(HoType.Au44c), 64);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm256), m_factory.HopNodeId(HoType.Au4), 256);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm256), m_factory.HopNodeId(HoType.Au3), 768);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm64), m_factory.HopNodeId(HoType.Au464c), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm64), m_factory.HopNodeId(HoType.Au416c), 4);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm64), m_factory.HopNodeId(HoType.Au44c), 16);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm64), m_factory.HopNodeId(HoType.Au4), 64);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm64), m_factory.HopNodeId(HoType.Au3), 192);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm16), m_factory.HopNodeId(HoType.Au416c), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm16), m_factory.HopNodeId(HoType.Au44c), 4);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm16), m_factory.HopNodeId(HoType.Au4), 16);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm16), m_factory.HopNodeId(HoType.Au3), 48);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm4), m_factory.HopNodeId(HoType.Au44c), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm4), m_factory.HopNodeId(HoType.Au4), 4);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm4), m_factory.HopNodeId(HoType.Au3), 12);
            // Stm1e is linked exactly like Stm1, with one Au4 or three Au3.
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm1), m_factory.HopNodeId(HoType.Au4), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm1), m_factory.HopNodeId(HoType.Au3), 3);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm1e), m_factory.HopNodeId(HoType.Au4), 1);
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm1e), m_factory.HopNodeId(HoType.Au3), 3);
            // Stm0e carries a single Au3 and no Au4, mirroring Sts1e on the SONET side.
            canvas.AddParentChildConnection(m_factory.RateNodeId(RateType.Stm0e), m_factory.HopNodeId(HoType.Au3), 1);

            // Lower-order links under Sts1: 28 Vt15, 21 Vt2 or 7 Vt6.
            canvas.AddParentChildConnection(m_factory.HopNodeId(HoType.Sts1), m_factory.LopNodeId(LoType.Vt15), 28);
            canvas.AddParentChildConnection(m_factory.HopNodeId(HoType.Sts1), m_factory.LopNodeId(LoType.Vt2), 21);
            canvas.AddParentChildConnection(m_factory.HopNodeId(HoType.Sts1), m_factory.LopNodeId(LoType.Vt6), 7);
            // Au3 uses the same 28/21/7 split for Tu11, Tu12 and Tu2.
            canvas.AddParentChildConnection(m_factory.HopNodeId(HoType.Au3), m_factory.LopNodeId(LoType.Tu11), 28);
            canvas.AddParentChildConnection(m_factory.HopNodeId(HoType.Au3), m_factory.LopNodeId(LoType.Tu12), 21);
            canvas.AddParentChildConnection(m_factory.HopNodeId(HoType.Au3), m_factory.LopNodeId(LoType.Tu2), 7);
            // Au4 carries three times the Au3 counts (28×3 = 84, 21×3 = 63, 7×3 = 21). It is also
            // the only parent of Tu3, with three per Au4. Concatenated Au4 and Sts kinds get no
            // lower-order children.
            canvas.AddParentChildConnection(m_factory.HopNodeId(HoType.Au4), m_factory.LopNodeId(LoType.Tu11), 84);
            canvas.AddParentChildConnection(m_factory.HopNodeId(HoType.Au4), m_factory.LopNodeId(LoType.Tu12), 63);
            canvas.AddParentChildConnection(m_factory.HopNodeId(HoType.Au4), m_factory.LopNodeId(LoType.Tu2), 21);
            canvas.AddParentChildConnection(m_factory.HopNodeId(HoType.Au4), m_factory.LopNodeId(LoType.Tu3), 3);
        }

        /// <summary>
        /// Recomputes every node's enable state from the current capability values and the two
        /// rate-disable flags. Each node is written explicitly on every call, so calling it again
        /// after a flag changes fully replaces the earlier state.
        /// </summary>
        void ITestCanvasElement.EnableTestCanvasElements(ITestCanvas canvas)
        {
            // SONET rate nodes need both the SONET capability and a false m_sonetRateDisabled. If
            // SonetEnabled is true and the flag is set, the rates go off while the Sts and Vt path
            // nodes below stay on.
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Sts1e), m_sonetSdhCapabilities.SonetEnabled && !m_sonetRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Sts3e), m_sonetSdhCapabilities.SonetEnabled && !m_sonetRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Oc3), m_sonetSdhCapabilities.SonetEnabled && !m_sonetRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Oc12), m_sonetSdhCapabilities.SonetEnabled && !m_sonetRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Oc48), m_sonetSdhCapabilities.SonetEnabled && !m_sonetRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Oc192), m_sonetSdhCapabilities.SonetEnabled && !m_sonetRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Oc768), m_sonetSdhCapabilities.SonetEnabled && !m_sonetRateDisabled);
            
            // Higher-order Sts nodes depend only on the SONET capability and ignore
            // m_sonetRateDisabled.
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Sts1), m_sonetSdhCapabilities.SonetEnabled);
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Sts3c), m_sonetSdhCapabilities.SonetEnabled);
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Sts12c), m_sonetSdhCapabilities.SonetEnabled);
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Sts48c), m_sonetSdhCapabilities.SonetEnabled);
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Sts192c), m_sonetSdhCapabilities.SonetEnabled);
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Sts768c), m_sonetSdhCapabilities.SonetEnabled);

            canvas.SetNodeEnable(m_factory.LopNodeId(LoType.Vt15), m_sonetSdhCapabilities.SonetEnabled);
            canvas.SetNodeEnable(m_factory.LopNodeId(LoType.Vt2), m_sonetSdhCapabilities.SonetEnabled);
            // Vt6 is the one SONET node with an extra condition. It needs Vt6Enabled as well as
            // SonetEnabled, while Vt15 and Vt2 need only SonetEnabled.
            canvas.SetNodeEnable(m_factory.LopNodeId(LoType.Vt6), m_sonetSdhCapabilities.SonetEnabled && m_sonetSdhCapabilities.Vt6Enabled);

            // SDH rate nodes mirror the SONET rule, using SdhEnabled and m_sdhRateDisabled.
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Stm0e), m_sonetSdhCapabilities.SdhEnabled && !m_sdhRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Stm1e), m_sonetSdhCapabilities.SdhEnabled && !m_sdhRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Stm1), m_sonetSdhCapabilities.SdhEnabled && !m_sdhRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Stm4), m_sonetSdhCapabilities.SdhEnabled && !m_sdhRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Stm16), m_sonetSdhCapabilities.SdhEnabled && !m_sdhRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Stm64), m_sonetSdhCapabilities.SdhEnabled && !m_sdhRateDisabled);
            canvas.SetNodeEnable(m_factory.RateNodeId(RateType.Stm256), m_sonetSdhCapabilities.SdhEnabled && !m_sdhRateDisabled);

            // Au path nodes follow SdhEnabled alone.
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Au3), m_sonetSdhCapabilities.SdhEnabled);
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Au4), m_sonetSdhCapabilities.SdhEnabled);
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Au44c), m_sonetSdhCapabilities.SdhEnabled);
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Au416c), m_sonetSdhCapabilities.SdhEnabled);
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Au464c), m_sonetSdhCapabilities.SdhEnabled);
            canvas.SetNodeEnable(m_factory.HopNodeId(HoType.Au4256c), m_sonetSdhCapabilities.SdhEnabled);
            canvas.SetNodeEnable(m_factory.LopNodeId(LoType.Tu11), m_sonetSdhCapabilities.SdhEnabled);
            canvas.SetNodeEnable(m_factory.LopNodeId(LoType.Tu12), m_sonetSdhCapabilities.SdhEnabled);
            // Tu2 also needs Tu2Enabled, the SDH counterpart of the Vt6 condition. Tu3, on the
            // next line, needs only SdhEnabled.
            canvas.SetNodeEnable(m_factory.LopNodeId(LoType.Tu2), m_sonetSdhCapabilities.SdhEnabled && m_sonetSdhCapabilities.Tu2Enabled);
            canvas.SetNodeEnable(m_factory.LopNodeId(LoType.Tu3), m_sonetSdhCapabilities.SdhEnabled);
        }

        /// <summary>
        /// Undoes PrepareTestCanvas by category, not node by node. This works because every AddNode
        /// call above passed m_factory.TestFeatureId as its category, so any node added later must
        /// use that id too.
        /// </summary>
        void ITestCanvasElement.CleanTestCanvas(ITestCanvas canvas)
        {
            canvas.RemoveNodesFromCategory(m_factory.TestFeatureId);
        }

        #endregion

        #region TestFeature

        /// <summary>
        /// Ties each canvas node to the test apps looked up by name in AppContainer. Tx-side apps
        /// get addTx and Rx-side apps get addRx, so the feature's Direction picks which apps the
        /// flag marks.
        /// </summary>
        protected override void DoAddTestAppNodeDependencies()
        {
            // Both flags start from negations, so a Direction of Tx gives addTx = true and addRx =
            // false, Rx gives the reverse, and any other Direction sets both to true.
            bool addTx = !(Direction == TransmissionDirection.Rx);
            bool addRx = !(Direction == TransmissionDirection.Tx);

            // Every rate node, SONET and SDH alike, gets the same four apps: TAMsTx, TAMsRx,
            // TARsTx and TARsRx.
            AddTestAppDependency(m_factory.RateNodeId(RateType.Sts1e), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Sts1e), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Sts1e), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Sts1e), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm0e), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm0e), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm0e), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm0e), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Sts3e), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Sts3e), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Sts3e), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Sts3e), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm1e), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm1e), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm1e), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm1e), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc3), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc3), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc3), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc3), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm1), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm1), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm1), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm1), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc12), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc12), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc12), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc12), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm4), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm4), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm4), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm4), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc48), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc48), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc48), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc48), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm16), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm16), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm16), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm16), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc192), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc192), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc192), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc192), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm64), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm64), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm64), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm64), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc768), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc768), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc768), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Oc768), AppContainer.GetTestApp(TARsRx.Name), addRx);

            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm256), AppContainer.GetTestApp(TAMsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm256), AppContainer.GetTestApp(TAMsRx.Name), addRx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm256), AppContainer.GetTestApp(TARsTx.Name), addTx);
            AddTestAppDependency(m_factory.RateNodeId(RateType.Stm256), AppContainer.GetTestApp(TARsRx.Name), addRx);

            // Every higher-order path node gets the same five apps. TAHoOhGroup is passed addTx,
            // so it follows the Tx side.
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts1), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts1), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts1), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts1), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts1), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts3c), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts3c), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts3c), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts3c), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts3c), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts12c), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts12c), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts12c), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts12c), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts12c), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts48c), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts48c), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts48c), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts48c), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts48c), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts192c), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts192c), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts192c), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts192c), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts192c), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts768c), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts768c), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts768c), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts768c), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Sts768c), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Au3), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au3), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au3), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au3), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au3), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Au4), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au4), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au4), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au4), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au4), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Au44c), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au44c), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au44c), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au44c), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au44c), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Au416c), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au416c), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au416c), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au416c), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au416c), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Au464c), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au464c), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au464c), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au464c), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au464c), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            AddTestAppDependency(m_factory.HopNodeId(HoType.Au4256c), AppContainer.GetTestApp(TAFgHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au4256c), AppContainer.GetTestApp(TAHoRx.Name), addRx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au4256c), AppContainer.GetTestApp(TAHoOhGroup.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au4256c), AppContainer.GetTestApp(TATcmHoTx.Name), addTx);
            AddTestAppDependency(m_factory.HopNodeId(HoType.Au4256c), AppContainer.GetTestApp(TATcmHoRx.Name), addRx);

            // Vt and Tu11/Tu12/Tu2 lower-order nodes share one set of five apps.
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt15), AppContainer.GetTestApp(TAFgLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt15), AppContainer.GetTestApp(TALoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt15), AppContainer.GetTestApp(TATcmLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt15), AppContainer.GetTestApp(TATcmLoRx.Name), addRx);
            // TALopOhGroup is always passed true, so its flag does not follow Direction the way
            // the other lower-order apps do.
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt15), AppContainer.GetTestApp(TALopOhGroup.Name), true);

            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt2), AppContainer.GetTestApp(TAFgLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt2), AppContainer.GetTestApp(TALoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt2), AppContainer.GetTestApp(TATcmLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt2), AppContainer.GetTestApp(TATcmLoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt2), AppContainer.GetTestApp(TALopOhGroup.Name), true);

            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt6), AppContainer.GetTestApp(TAFgLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt6), AppContainer.GetTestApp(TALoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt6), AppContainer.GetTestApp(TATcmLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt6), AppContainer.GetTestApp(TATcmLoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Vt6), AppContainer.GetTestApp(TALopOhGroup.Name), true);

            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu11), AppContainer.GetTestApp(TAFgLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu11), AppContainer.GetTestApp(TALoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu11), AppContainer.GetTestApp(TATcmLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu11), AppContainer.GetTestApp(TATcmLoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu11), AppContainer.GetTestApp(TALopOhGroup.Name), true);

            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu12), AppContainer.GetTestApp(TAFgLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu12), AppContainer.GetTestApp(TALoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu12), AppContainer.GetTestApp(TATcmLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu12), AppContainer.GetTestApp(TATcmLoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu12), AppContainer.GetTestApp(TALopOhGroup.Name), true);

            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu2), AppContainer.GetTestApp(TAFgLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu2), AppContainer.GetTestApp(TALoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu2), AppContainer.GetTestApp(TATcmLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu2), AppContainer.GetTestApp(TATcmLoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu2), AppContainer.GetTestApp(TALopOhGroup.Name), true);

            // Tu3 uses its own Tu3-specific generator, receiver and overhead-group apps, but
            // shares TATcmLoTx and TATcmLoRx with the other lower-order nodes. Its overhead group
            // is also always passed true.
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu3), AppContainer.GetTestApp(TAFgTu3Tx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu3), AppContainer.GetTestApp(TATu3Rx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu3), AppContainer.GetTestApp(TATcmLoTx.Name), addTx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu3), AppContainer.GetTestApp(TATcmLoRx.Name), addRx);
            AddTestAppDependency(m_factory.LopNodeId(LoType.Tu3), AppContainer.GetTestApp(TATu3OhGroup.Name), true);
        }

        /// <summary>
        /// Both browsers are built from the factory with this feature as argument. This must run
        /// before DoStoreCommonData or DoRetrieveCommonData, which cast m_browserTx.
        /// </summary>
        protected override void DoCreateBrowsers()
        {
            m_browserTx = m_factory.CreateTestFeatureBrowserTx(this);
            m_browserRx = m_factory.CreateTestFeatureBrowserRx(this);
        }

        /// <summary>
        /// The exact reverse of DoCreateErrorsAndAlarmsTranslations, covering the same six alarm
        /// and six error enum types. When a type is added to one list it belongs in the other too.
        /// </summary>
        protected override void DoRemoveErrorsAndAlarmsTranslation()
        {
            IAlarmErrorEnumTranslationService alarmErrorTranslations = WorkContext.Services.GetService<IAlarmErrorEnumTranslationService>();

            alarmErrorTranslations.UnRegisterAlarm<SdhPathAlarmType>();
            alarmErrorTranslations.UnRegisterAlarm<Tu3AlarmType>();
            alarmErrorTranslations.UnRegisterAlarm<SdhLowPathAlarmType>();
            alarmErrorTranslations.UnRegisterAlarm<SdhRsLayerAlarmType>();
            alarmErrorTranslations.UnRegisterAlarm<SdhMsLayerAlarmType>();
            alarmErrorTranslations.UnRegisterAlarm<TcmAlarmType>();

            alarmErrorTranslations.UnRegisterError<SdhPathErrorType>();
            alarmErrorTranslations.UnRegisterError<Tu3ErrorType>();
            alarmErrorTranslations.UnRegisterError<SdhLowPathErrorType>();
            alarmErrorTranslations.UnRegisterError<SdhRsLayerErrorType>();
            alarmErrorTranslations.UnRegisterError<SdhMsLayerErrorType>();
            alarmErrorTranslations.UnRegisterError<TcmErrorType>();
        }

        /// <summary>
        /// Registers the alarm and error enum types with the translation service taken from
        /// WorkContext. The registrations last until DoRemoveErrorsAndAlarmsTranslation unregisters
        /// them.
        /// </summary>
        protected override void DoCreateErrorsAndAlarmsTranslations()
        {
            IAlarmErrorEnumTranslationService alarmErrorTranslations = WorkContext.Services.GetService<IAlarmErrorEnumTranslationService>();

            alarmErrorTranslations.RegisterAlarm<SdhPathAlarmType>();
            alarmErrorTranslations.RegisterAlarm<Tu3AlarmType>();
            alarmErrorTranslations.RegisterAlarm<SdhLowPathAlarmType>();
            alarmErrorTranslations.RegisterAlarm<SdhRsLayerAlarmType>();
            alarmErrorTranslations.RegisterAlarm<SdhMsLayerAlarmType>();
            alarmErrorTranslations.RegisterAlarm<TcmAlarmType>();

            alarmErrorTranslations.RegisterError<SdhPathErrorType>();
            alarmErrorTranslations.RegisterError<Tu3ErrorType>();
            alarmErrorTranslations.RegisterError<SdhLowPathErrorType>();
            alarmErrorTranslations.RegisterError<SdhRsLayerErrorType>();
            alarmErrorTranslations.RegisterError<SdhMsLayerErrorType>();
            alarmErrorTranslations.RegisterError<TcmErrorType>();
        }

        /// <summary>
        /// Registers a binary and a text formatter for each of the two position container types
        /// with the shared polymorphic formatter. DoUnpopulatePolymorphicSerializer removes them by
        /// the same types.
        /// </summary>
        protected override void DoPopulatePolymorphicSerializer()
        {
            IPolymorphicFormatter serializer = WorkContext.Services.GetService<IPolymorphicFormatter>();

            // One primitive factory of each kind is created per call and shared by the Ho and Lo
            // formatters of that kind.
            PrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            PrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();
            serializer.RegisterFormatters(typeof(TFSonetSdhHoPositionContainer),
                                             new TFSonetSdhHoPositionContainerBinaryFormatter(primitiveBinaryFormatterFactory),
                                             new TFSonetSdhHoPositionContainerTextFormatter(primitiveTextFormatterFactory));

            serializer.RegisterFormatters(typeof(TFSonetSdhLoPositionContainer),
                                             new TFSonetSdhLoPositionContainerBinaryFormatter(primitiveBinaryFormatterFactory),
                                             new TFSonetSdhLoPositionContainerTextFormatter(primitiveTextFormatterFactory));
        }

        /// <summary>
        /// Unregisters by type alone, matching the two typeof keys used when populating.
        /// </summary>
        protected override void DoUnpopulatePolymorphicSerializer()
        {
            IPolymorphicFormatter serializer = WorkContext.Services.GetService<IPolymorphicFormatter>();
            serializer.UnregisterFormatters(typeof(TFSonetSdhHoPositionContainer));
            serializer.UnregisterFormatters(typeof(TFSonetSdhLoPositionContainer));
        }

        /// <summary>
        /// Publishes the Tx injection's S1Bits and SyncStatusMessage to the whiteboard under
        /// SonetSdhTxWhiteboardKey. DoRetrieveCommonData can later copy them back onto an injection
        /// object.
        /// </summary>
        protected override void DoStoreCommonData(IWhiteboardService storageService)
        {
            // storeTx is false only for a Direction of Rx. Then nothing is written, because the
            // values come from the Tx side.
            bool storeTx = !(Direction == TransmissionDirection.Rx);

            // The cast requires m_browserTx to be a TFSonetSdhBrowser that DoCreateBrowsers has
            // created. A Mapping of None also skips the store.
            if (storeTx && ((TFSonetSdhBrowser)m_browserTx).NonProxiedSetup.Mapping != SonetSdhMapping.None)
            {
                // Only the first entry of MsOhInjectionID is used. It is fetched through
                // base.GetObjects with a one-item list, and that call returns a dictionary keyed
                // by ID.
                IDbObjectID injectionID = ((TASonetSdhContainer)AppContainer).MsTx.MsOhInjectionID[0];
                List<IDbObjectID> injectionIDs = new List<IDbObjectID>();
                injectionIDs.Add(injectionID);

                IDictionary<IDbObjectID,IDbObject> injections = base.GetObjects(injectionIDs);
                SonetTxSharedValue sharedData;
                IWhiteboardContainer<SonetTxSharedValue> sharedContainer;

                // Reuses an existing whiteboard container when the key is present, so data stored
                // there for instance 1 is updated in place. Otherwise it starts a fresh container
                // and value.
                if (storageService.ContainsKey(new SonetSdhTxWhiteboardKey()))
                {
                    sharedContainer = (IWhiteboardContainer<SonetTxSharedValue>)storageService.RetrieveContainer(new SonetSdhTxWhiteboardKey());
                    sharedData = sharedContainer.RetrieveContainedDataForInstance(1);
                }
                else
                {
                    sharedContainer = new WhiteboardContainer<SonetTxSharedValue>();
                    sharedData = new SonetTxSharedValue();
                }

                // Reads the injection back from the dictionary by the same ID it was requested
                // with, then copies the two .Value fields into the shared value.
                IDbMsOhInjection injection = (IDbMsOhInjection)injections[injectionID];
                sharedData.S1Bits = injection.S1Bits.Value;
                sharedData.SyncStatusMessage = injection.SyncStatusMessage.Value;

                // sharedData is written back under instance 1 and the container is stored under
                // the key. This covers both the reused container and the newly created one.
                // Instance 1 is the only instance this class reads or writes.
                sharedContainer.SetContainedDataForInstance(1, sharedData);

                storageService.StoreContainer(new SonetSdhTxWhiteboardKey(), sharedContainer);
            }
        }

        /// <summary>
        /// Applies whiteboard data published by DoStoreCommonData onto this feature's Tx injection,
        /// then saves it with UpdateObjects.
        /// </summary>
        protected override void DoRetrieveCommonData(IWhiteboardService retrievalService)
        {
            bool retrieveTx = !(Direction == TransmissionDirection.Rx);

            // Needs a non-Rx Direction, a mapping other than None on the Tx browser, and an
            // existing whiteboard key. If any is missing, the injection is left unchanged and no
            // default is applied.
            if (retrieveTx && ((TFSonetSdhBrowser)m_browserTx).NonProxiedSetup.Mapping != SonetSdhMapping.None && retrievalService.ContainsKey(new SonetSdhTxWhiteboardKey())) 
            {
                // Targets the same first MsOhInjectionID entry that DoStoreCommonData reads from,
                // so a store followed by a retrieve carries S1Bits and SyncStatusMessage
                // round-trip.
                IDbObjectID injectionID = ((TASonetSdhContainer)AppContainer).MsTx.MsOhInjectionID[0];

                IWhiteboardContainer<SonetTxSharedValue> sharedContainer = (IWhiteboardContainer<SonetTxSharedValue>)retrievalService.RetrieveContainer(new SonetSdhTxWhiteboardKey());
                // Reads instance 1, the same instance DoStoreCommonData writes.
                SonetTxSharedValue sharedData = sharedContainer.RetrieveContainedDataForInstance(1);

                List<IDbObjectID> injectionIDs = new List<IDbObjectID>();
                injectionIDs.Add(injectionID);

                // The injection is fetched, changed in place through its two .Value properties,
                // and then the whole dictionary goes back through base.UpdateObjects. Without that
                // call, the edits would stay only in this fetched copy.
                IDictionary<IDbObjectID, IDbObject> injections = base.GetObjects(injectionIDs);
                DbMsOhInjection injection = (DbMsOhInjection)injections[injectionID];
                injection.S1Bits.Value = sharedData.S1Bits;
                injection.SyncStatusMessage.Value = sharedData.SyncStatusMessage;

                base.UpdateObjects(injections);
            }
        }
        #endregion

        #endregion      
    
        #region ISonetSdh

        /// <summary>
        /// Returns the Tx browser. It is null until DoCreateBrowsers has run.
        /// </summary>
        ITFSonetSdhBrowserTx ITFSonetSdh.BrowserTx
        {
            get { return m_browserTx; }
        }

        /// <summary>
        /// Returns the Rx browser, under the same rule as BrowserTx.
        /// </summary>
        ITFSonetSdhBrowserRx ITFSonetSdh.BrowserRx
        {
            get { return m_browserRx; }
        }

        /// <summary>
        /// Write-only switch for the SONET rate nodes. It only stores the flag, and the canvas
        /// changes when EnableTestCanvasElements is next called.
        /// </summary>
        bool ITFSonetSdh.SonetRateDisable
        {
            set { m_sonetRateDisabled = value; }
        }

        /// <summary>
        /// Write-only switch for the SDH rate nodes. It behaves like SonetRateDisable and also
        /// needs a later EnableTestCanvasElements call to show on the canvas.
        /// </summary>
        bool ITFSonetSdh.SdhRateDisable
        {
            set { m_sdhRateDisabled = value; }
        }
        
        #endregion 
    }
}
