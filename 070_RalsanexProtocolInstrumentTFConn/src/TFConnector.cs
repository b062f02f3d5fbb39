/*
 * Connector test feature that builds its part of a test canvas and binds its nodes to test apps.
 * The constructor takes the connector capability flags from the module capability catalog and
 * requires the test feature factory to be an IConnectorFactory, which then supplies every node id
 * used. PrepareTestCanvas adds connector and lane-configuration nodes and links them,
 * EnableTestCanvasElements switches them on or off from the capability flags, and CleanTestCanvas
 * removes them; the first two also refill the correlation list of the connector setup control, and
 * the third clears it. The other overrides of base-class hooks come in add/remove pairs: test app
 * dependencies, browsers, alarm and error translations, and polymorphic formatter registration.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
   using Ralsanex.Kernos.Framework.Core;
   using Ralsanex.Protocol.Capability.FrameworkTypes;
   using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
   using Ralsanex.Protocol.Instrument.DatabaseTypes;
   using Ralsanex.Protocol.Instrument.Framework;
   using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
   using Ralsanex.Protocol.Instrument.Framework.Database;
   using Ralsanex.Protocol.Instrument.Framework.TestSetup;
   using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
   using Ralsanex.Protocol.Instrument.TFConnectorTypes;

   /// <summary>
   /// The browser properties return null until DoCreateBrowsers has run.
   /// </summary>
   public class TFConnector : TestFeature, ITFConnector, ITestCanvasElement
   {
      /// <summary>
      /// Read once in the constructor; EnableTestCanvasElements uses these flags to enable each
      /// node.
      /// </summary>
      private readonly IConnectorCapabilities m_connectorCapabilities;
      /// <summary>
      /// The same factory object the base class receives, kept with its connector-specific type so
      /// its node id methods can be called.
      /// </summary>
      private readonly IConnectorFactory m_factory;
      /// <summary>
      /// The three browsers are set only by DoCreateBrowsers.
      /// </summary>
      private ITFConnectorBrowserTx m_browserTx;
      private ITFConnectorBrowserRx m_browserRx;
      private ITFConnectorBrowserRx m_browserRx2;

      public TFConnector(ITestFeatureFactory factory, IWorkContext workContext, TransmissionDirection direction)
         : base(factory, workContext, direction)
      {
         // The capabilities are looked up by interface type in the catalog of the module
         // capabilities manager service.
         this.m_connectorCapabilities =
            workContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities
               <IConnectorCapabilities>();
         // Construction fails if the catalog gives no connector capabilities.
         Guard.ThrowIfParamNull(this.m_connectorCapabilities, "m_connectorCapabilities");

         // An explicit cast, so a factory that does not implement IConnectorFactory throws
         // InvalidCastException here.
         this.m_factory = (IConnectorFactory)factory;
      }

      /// <summary>
      /// Adds one node for each connector type in ConfigList and one for each lane configuration in
      /// LaneConfigList, all under this feature's TestFeatureId category; CleanTestCanvas removes
      /// them by that category. The two node kinds differ in the third argument, true for
      /// connectors and false for lane configurations.
      /// </summary>
      void ITestCanvasElement.PrepareTestCanvas(ITestCanvas canvas)
      {
         foreach (ConnectorType connectorType in this.m_factory.ConfigList)
         {
            canvas.AddNode(this.m_factory.NodeId(connectorType), this.m_factory.TestFeatureId, true, false);
         }

         foreach (ConnectorLaneConfiguration connectorLaneConfiguration in this.m_factory.LaneConfigList)
         {
            canvas.AddNode(
               this.m_factory.LaneConfigurationNodeId(connectorLaneConfiguration), this.m_factory.TestFeatureId, false, false);
         }

         // Sixteen parent-child links follow. Lane10x10 and Lane4x25 each get five connector
         // parents: Cfp, Cxp, InternalLoopback, CfpElectricalLoopback and ProprietaryCxp. Lane4x10
         // gets those five plus Qsfp. These links are fixed and do not depend on what ConfigList
         // holds.
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.Cfp), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.Cxp), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.InternalLoopback), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.CfpElectricalLoopback), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.ProprietaryCxp), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.Cfp), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.Cxp), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.InternalLoopback), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.CfpElectricalLoopback), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.ProprietaryCxp), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.Cfp), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.Cxp), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.Qsfp), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.InternalLoopback), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.CfpElectricalLoopback), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), 1);
         canvas.AddParentChildConnection(this.m_factory.NodeId(ConnectorType.ProprietaryCxp), this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), 1);

         ((DbConnectorSetupCtrl)((ITestFeature)this).Setup).FillCorrelationList(canvas);
      }

      /// <summary>
      /// Each of the fourteen connector nodes has its own capability flag. The three
      /// lane-configuration nodes all follow the single ParallelInterfaceEnabled flag, so they are
      /// enabled or disabled together.
      /// </summary>
      void ITestCanvasElement.EnableTestCanvasElements(ITestCanvas canvas)
      {
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.Bantam), this.m_connectorCapabilities.BantamConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.Bnc), this.m_connectorCapabilities.BncConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.Cfp), this.m_connectorCapabilities.CfpConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.CfpElectricalLoopback), this.m_connectorCapabilities.CfpElectricalLoopbackConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.Cxp), this.m_connectorCapabilities.CxpConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.InternalLoopback), this.m_connectorCapabilities.InternalLoopbackConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.Qsfp), this.m_connectorCapabilities.QsfpConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.ProprietaryCxp), this.m_connectorCapabilities.ProprietaryCxpConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.Rj45), this.m_connectorCapabilities.Rj45ConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.Rj48c), this.m_connectorCapabilities.Rj48cConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.Sfp), this.m_connectorCapabilities.SfpConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.SfpPlus), this.m_connectorCapabilities.SfpPlusConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.Trn), this.m_connectorCapabilities.TrnConnectorEnabled);
         canvas.SetNodeEnable(this.m_factory.NodeId(ConnectorType.Xfp), this.m_connectorCapabilities.XfpConnectorEnabled);

         canvas.SetNodeEnable(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), this.m_connectorCapabilities.ParallelInterfaceEnabled);
         canvas.SetNodeEnable(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), this.m_connectorCapabilities.ParallelInterfaceEnabled);
         canvas.SetNodeEnable(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), this.m_connectorCapabilities.ParallelInterfaceEnabled);

         ((DbConnectorSetupCtrl)((ITestFeature)this).Setup).FillCorrelationList(canvas);
      }

      /// <summary>
      /// Runs in the reverse order of PrepareTestCanvas: the correlation list is cleared first,
      /// then every node in this feature's category is removed.
      /// </summary>
      void ITestCanvasElement.CleanTestCanvas(ITestCanvas canvas)
      {
         ((DbConnectorSetupCtrl)((ITestFeature)this).Setup).ClearCorrelationList();
         canvas.RemoveNodesFromCategory(this.m_factory.TestFeatureId);
      }

      /// <summary>
      /// Binds connector, lane and lane-configuration nodes to test apps. Direction Rx gives
      /// rxEnabled true and txEnabled false, Tx gives the reverse, and any other direction value
      /// sets both to true. Nodes without a direction split are always enabled, except the
      /// auxiliary Rx app, which starts disabled.
      /// </summary>
      protected override void DoAddTestAppNodeDependencies()
      {
         var txEnabled = this.Direction != TransmissionDirection.Rx;
         var rxEnabled = this.Direction != TransmissionDirection.Tx;

         // The electrical connectors Bantam, Bnc and Rj48c are bound to the main electrical Rx app
         // here and to the electrical Tx app below.
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Bantam), this.AppContainer.GetTestApp(TAElectricalConnectorRx.MainName), rxEnabled);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Bnc), this.AppContainer.GetTestApp(TAElectricalConnectorRx.MainName), rxEnabled);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Rj48c), this.AppContainer.GetTestApp(TAElectricalConnectorRx.MainName), rxEnabled);

         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Bantam), this.AppContainer.GetTestApp(TAElectricalConnectorTx.Name), txEnabled);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Bnc), this.AppContainer.GetTestApp(TAElectricalConnectorTx.Name), txEnabled);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Rj48c), this.AppContainer.GetTestApp(TAElectricalConnectorTx.Name), txEnabled);

         // The optical connectors Trn, Xfp, SfpPlus and Sfp follow the same Rx/Tx pattern with the
         // optical connector apps.
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Trn), this.AppContainer.GetTestApp(TAOpticalConnectorRx.Name), rxEnabled);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Xfp), this.AppContainer.GetTestApp(TAOpticalConnectorRx.Name), rxEnabled);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.SfpPlus), this.AppContainer.GetTestApp(TAOpticalConnectorRx.Name), rxEnabled);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Sfp), this.AppContainer.GetTestApp(TAOpticalConnectorRx.Name), rxEnabled);

         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Trn), this.AppContainer.GetTestApp(TAOpticalConnectorTx.Name), txEnabled);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Xfp), this.AppContainer.GetTestApp(TAOpticalConnectorTx.Name), txEnabled);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.SfpPlus), this.AppContainer.GetTestApp(TAOpticalConnectorTx.Name), txEnabled);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Sfp), this.AppContainer.GetTestApp(TAOpticalConnectorTx.Name), txEnabled);

         // The auxiliary electrical Rx app starts disabled on the same three electrical nodes;
         // only DualRxTestAppEnable turns it on or off.
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Bantam), this.AppContainer.GetTestApp(TAElectricalConnectorRx.AuxiliaryName), false);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Bnc), this.AppContainer.GetTestApp(TAElectricalConnectorRx.AuxiliaryName), false);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Rj48c), this.AppContainer.GetTestApp(TAElectricalConnectorRx.AuxiliaryName), false);

         // Utility nodes come from UtilityNodeId rather than NodeId and stay enabled in every
         // direction.
         this.AddTestAppDependency(this.m_factory.UtilityNodeId(ConnectorUtilityType.Cfp), this.AppContainer.GetTestApp(TACfp.Name), true);
         this.AddTestAppDependency(this.m_factory.UtilityNodeId(ConnectorUtilityType.Mdio), this.AppContainer.GetTestApp(TAMdioControl.Name), true);

         // The six multi-lane connector types share one multi-lane optic setup app, always enabled
         // whatever the direction.
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Cfp), this.AppContainer.GetTestApp(TAMultiLaneOpticSetup.Name), true);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Cxp), this.AppContainer.GetTestApp(TAMultiLaneOpticSetup.Name), true);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.Qsfp), this.AppContainer.GetTestApp(TAMultiLaneOpticSetup.Name), true);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.InternalLoopback), this.AppContainer.GetTestApp(TAMultiLaneOpticSetup.Name), true);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.CfpElectricalLoopback), this.AppContainer.GetTestApp(TAMultiLaneOpticSetup.Name), true);
         this.AddTestAppDependency(this.m_factory.NodeId(ConnectorType.ProprietaryCxp), this.AppContainer.GetTestApp(TAMultiLaneOpticSetup.Name), true);

         // Always ten optic lane nodes, numbered 0 to 9, whichever lane configuration is in use.
         // Each one is bound to the Rx and Tx lane app instance with the same index; for example
         // laneNr 3 links optic lane node 3 to TAOpticLaneRx instance 3 and TAOpticLaneTx instance
         // 3.
         for (int laneNr = 0; laneNr < 10; laneNr++)
         {
            this.AddTestAppDependency(this.m_factory.LaneTypeNodeId(ConnectorLaneType.OpticLane, laneNr), this.AppContainer.GetTestApp(TAOpticLaneRx.Name, laneNr), rxEnabled);
            this.AddTestAppDependency(this.m_factory.LaneTypeNodeId(ConnectorLaneType.OpticLane, laneNr), this.AppContainer.GetTestApp(TAOpticLaneTx.Name, laneNr), txEnabled);
         }

         // Every one of the three lane-configuration nodes is bound to the same optic lane
         // controller app, first for Rx and then for Tx.
         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), this.AppContainer.GetTestApp(TAOpticLaneControllerRx.Name), rxEnabled);
         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), this.AppContainer.GetTestApp(TAOpticLaneControllerRx.Name), rxEnabled);
         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), this.AppContainer.GetTestApp(TAOpticLaneControllerRx.Name), rxEnabled);

         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), this.AppContainer.GetTestApp(TAOpticLaneControllerTx.Name), txEnabled);
         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), this.AppContainer.GetTestApp(TAOpticLaneControllerTx.Name), txEnabled);
         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), this.AppContainer.GetTestApp(TAOpticLaneControllerTx.Name), txEnabled);

         // Same ten-lane pattern as the optic lanes, using the AUI lane node type and the AUI lane
         // apps.
         for (int laneNr = 0; laneNr < 10; laneNr++)
         {
            this.AddTestAppDependency(this.m_factory.LaneTypeNodeId(ConnectorLaneType.AuiLane, laneNr), this.AppContainer.GetTestApp(TAAuiLaneRx.Name, laneNr), rxEnabled);
            this.AddTestAppDependency(this.m_factory.LaneTypeNodeId(ConnectorLaneType.AuiLane, laneNr), this.AppContainer.GetTestApp(TAAuiLaneTx.Name, laneNr), txEnabled);
         }

         // The AUI lane controller apps are bound to the three lane configurations in the same way
         // as the optic ones above.
         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), this.AppContainer.GetTestApp(TAAuiLaneControllerRx.Name), rxEnabled);
         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), this.AppContainer.GetTestApp(TAAuiLaneControllerRx.Name), rxEnabled);
         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), this.AppContainer.GetTestApp(TAAuiLaneControllerRx.Name), rxEnabled);

         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane10x10), this.AppContainer.GetTestApp(TAAuiLaneControllerTx.Name), txEnabled);
         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x10), this.AppContainer.GetTestApp(TAAuiLaneControllerTx.Name), txEnabled);
         this.AddTestAppDependency(this.m_factory.LaneConfigurationNodeId(ConnectorLaneConfiguration.Lane4x25), this.AppContainer.GetTestApp(TAAuiLaneControllerTx.Name), txEnabled);
      }

      /// <summary>
      /// Both Rx browsers are made by separate factory methods and are exposed as BrowserRx and
      /// BrowserRx2.
      /// </summary>
      protected override void DoCreateBrowsers()
      {
         this.m_browserTx = this.m_factory.CreateTestFeatureBrowserTx(this);
         this.m_browserRx = this.m_factory.CreateTestFeatureBrowserRx(this);
         this.m_browserRx2 = this.m_factory.CreateTestFeatureBrowserRx2(this);
      }

      /// <summary>
      /// Unregisters exactly the five enum types that DoCreateErrorsAndAlarmsTranslations
      /// registers; the two lists must be kept matching.
      /// </summary>
      protected override void DoRemoveErrorsAndAlarmsTranslation()
      {
         var translationService = this.WorkContext.Services.GetService<IAlarmErrorEnumTranslationService>();

         translationService.UnRegisterAlarm<OpticalAlarmTypeRx>();
         translationService.UnRegisterAlarm<ElectricalAlarmTypeRx>();
         translationService.UnRegisterAlarm<ElectricalAlarmTypeTx>();
         translationService.UnRegisterError<ElectricalErrorTypeRx>();
         translationService.UnRegisterError<ElectricalErrorTypeTx>();
      }

      /// <summary>
      /// Registers three alarm enums and two error enums with the translation service.
      /// </summary>
      protected override void DoCreateErrorsAndAlarmsTranslations()
      {
         var translationService = this.WorkContext.Services.GetService<IAlarmErrorEnumTranslationService>();

         translationService.RegisterAlarm<OpticalAlarmTypeRx>();
         translationService.RegisterAlarm<ElectricalAlarmTypeRx>();
         translationService.RegisterAlarm<ElectricalAlarmTypeTx>();
         translationService.RegisterError<ElectricalErrorTypeRx>();
         translationService.RegisterError<ElectricalErrorTypeTx>();
      }

      /// <summary>
      /// Registers a binary and a text formatter for TFConnectorPositionContainer, each built on a
      /// new primitive factory, with the shared polymorphic formatter service.
      /// </summary>
      protected override void DoPopulatePolymorphicSerializer()
      {
         var formatter = this.WorkContext.Services.GetService<IPolymorphicFormatter>();
         var binaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
         var textFormatterFactory = new PrimitiveTextFormatterFactory();
         formatter.RegisterFormatters(
            typeof(TFConnectorPositionContainer), 
            new TFConnectorPositionContainerBinaryFormatter(binaryFormatterFactory), 
            new TFConnectorPositionContainerTextFormatter(textFormatterFactory));
      }

      /// <summary>
      /// Removes the registration made by DoPopulatePolymorphicSerializer, looked up by the same
      /// type.
      /// </summary>
      protected override void DoUnpopulatePolymorphicSerializer()
      {
         var formatter = this.WorkContext.Services.GetService<IPolymorphicFormatter>();
         formatter.UnregisterFormatters(typeof(TFConnectorPositionContainer));
      }

      /// <summary>
      /// This feature stores nothing in the whiteboard, and DoRetrieveCommonData reads nothing
      /// back.
      /// </summary>
      protected override void DoStoreCommonData(IWhiteboardService storageService)
      {
      }

      protected override void DoRetrieveCommonData(IWhiteboardService retrievalService)
      {
      }

      /// <summary>
      /// Returns null if DoCreateBrowsers has not run yet.
      /// </summary>
      ITFConnectorBrowserTx ITFConnector.BrowserTx
      {
         get
         {
            return this.m_browserTx;
         }
      }

      ITFConnectorBrowserRx ITFConnector.BrowserRx
      {
         get
         {
            return this.m_browserRx;
         }
      }

      ITFConnectorBrowserRx ITFConnector.BrowserRx2
      {
         get
         {
            return this.m_browserRx2;
         }
      }

      /// <summary>
      /// Turns the auxiliary electrical Rx dependencies, which start disabled, on or off for
      /// Bantam, Bnc and Rj48c. The main Rx and Tx dependencies of those nodes are left as they
      /// are.
      /// </summary>
      void ITFConnector.DualRxTestAppEnable(bool dualRxEnable)
      {
         this.EnableTestAppDependency(this.m_factory.NodeId(ConnectorType.Bantam), this.AppContainer.GetTestApp(TAElectricalConnectorRx.AuxiliaryName), dualRxEnable);
         this.EnableTestAppDependency(this.m_factory.NodeId(ConnectorType.Bnc), this.AppContainer.GetTestApp(TAElectricalConnectorRx.AuxiliaryName), dualRxEnable);
         this.EnableTestAppDependency(this.m_factory.NodeId(ConnectorType.Rj48c), this.AppContainer.GetTestApp(TAElectricalConnectorRx.AuxiliaryName), dualRxEnable);
      }
   }
}
