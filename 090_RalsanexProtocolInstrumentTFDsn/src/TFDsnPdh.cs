/*
 * Implements the DSn/PDH test feature, which reads the DSn/PDH capability set from the module
 * capabilities manager when it is constructed and keeps two flags, one that disables muxing and
 * one that limits the feature to DS1. Through the test canvas it adds a node for each mapping in
 * the factory's list, links DS3 and the E levels with parent-child connections, and enables those
 * nodes and connections from the capabilities and flags. It binds Rx and Tx test applications to
 * each node according to the direction. The auxiliary Rx applications used for dual Rx start
 * disabled and are toggled later through DualRxTestAppEnable. It also creates one Tx browser and
 * two Rx browsers, and registers or unregisters alarm and error translations for all six signal
 * levels.
 */
using System;
using Ralsanex.Protocol.Capability.FrameworkTypes.Database;
using Ralsanex.Protocol.Capability.FrameworkTypes.Database.Manager;
using Ralsanex.Protocol.FrameworkTypes;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.DeviceControl;
using Ralsanex.Protocol.Instrument.TestDef.Interop;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Utility;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TestDef;
using Ralsanex.Protocol.Instrument.Services.FrameworkTypes;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TFMessage;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.ModuleFramework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.Services;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TFSignalAutoDetect;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.CapabilitiesDetection;


namespace Ralsanex.Protocol.Instrument.TFDsn
{
   ///<summary>
   /// TFDsnPdh Class
   ///</summary>
   public class TFDsnPdh : TestFeature, ITFDsnPdh, ITestCanvasElement
   {
      #region Attributes

      /// <summary>
      /// Read once in the constructor and used only by EnableTestCanvasElements, so capability
      /// changes after construction are not seen.
      /// </summary>
      readonly IDsnPdhCapabilities m_dsnPdhCapabilities;

      /// <summary>
      /// Holds the constructor's factory cast to IDsnPdhFactory, so a factory of any other type
      /// fails the constructor with InvalidCastException.
      /// </summary>
      private readonly IDsnPdhFactory                m_factory;
      /// <summary>
      /// These three stay null until DoCreateBrowsers runs, and the matching ITFDsnPdh properties
      /// return them unchanged.
      /// </summary>
      private ITFDsnPdhBrowserTx            m_browserTx;
      private ITFDsnPdhBrowserRx            m_browserRx;
      private ITFDsnPdhBrowserRx            m_browserRx2;
      /// <summary>
      /// When true, the DS3 node and every E-level node are disabled, leaving only DS1, and DS1
      /// only if DsnEnabled is set.
      /// </summary>
      private readonly bool m_enableDs1Only;
      /// <summary>
      /// When true, every parent-child connection on the canvas is disabled, whatever the
      /// capabilities.
      /// </summary>
      private readonly bool m_muxingDisabled;

      #endregion //Attributes

      #region Constructors
      public TFDsnPdh(ITestFeatureFactory factory, IWorkContext workContext,
         bool muxingDisabled, bool enableDs1Only,
         TransmissionDirection direction)
         : base(factory, workContext, direction)
      {
         // The capability lookup comes first and is null-checked through Guard before the factory
         // cast and flag assignments, so a missing capability set stops construction here.
         m_dsnPdhCapabilities = workContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();
         Guard.ThrowIfParamNull(m_dsnPdhCapabilities, "m_dsnPdhCapabilities");
         m_factory = (IDsnPdhFactory) factory;
         m_muxingDisabled = muxingDisabled;
         m_enableDs1Only = enableDs1Only;
      }
      #endregion

      #region Methods
      #region ITestCanvasElement

      /// <summary>
      /// Nodes are added under the category TestFeatureId, which lets CleanTestCanvas remove them
      /// all in one call.
      /// </summary>
      void ITestCanvasElement.PrepareTestCanvas(ITestCanvas canvas)
      {
         foreach (DsnPdhMapping mapping in m_factory.NodeConfigList)
         {
            canvas.AddNode(m_factory.NodeId(mapping), m_factory.TestFeatureId, false, false);
         }

         // The connections name their mappings directly and do not depend on NodeConfigList. The
         // third argument is 28, 21 and 4, matching the multiplexing ratios: 28 DS1 in a DS3, 21
         // E1 in a DS3 per G.747, and 4 tributaries for each step from E1 up to E4.
         canvas.AddParentChildConnection(m_factory.NodeId(DsnPdhMapping.Ds3),
                                     m_factory.NodeId(DsnPdhMapping.Ds1), 28);

         canvas.AddParentChildConnection(m_factory.NodeId(DsnPdhMapping.Ds3),
                                     m_factory.NodeId(DsnPdhMapping.E1), 21);

         canvas.AddParentChildConnection(m_factory.NodeId(DsnPdhMapping.E2),
                                      m_factory.NodeId(DsnPdhMapping.E1), 4);

         canvas.AddParentChildConnection(m_factory.NodeId(DsnPdhMapping.E3),
                                      m_factory.NodeId(DsnPdhMapping.E2), 4);

         canvas.AddParentChildConnection(m_factory.NodeId(DsnPdhMapping.E4),
                                     m_factory.NodeId(DsnPdhMapping.E3), 4);
      }

      /// <summary>
      /// Example: with DsnEnabled and PdhEnabled true and m_enableDs1Only true, only the DS1 node
      /// is enabled. The DS3–E1 link also needs G747Enabled, while the other links depend only on
      /// m_muxingDisabled, even when a node at either end is disabled.
      /// </summary>
      void ITestCanvasElement.EnableTestCanvasElements(ITestCanvas canvas)
      {
         canvas.SetNodeEnable(m_factory.NodeId(DsnPdhMapping.Ds3), m_dsnPdhCapabilities.DsnEnabled && !m_enableDs1Only);
         canvas.SetNodeEnable(m_factory.NodeId(DsnPdhMapping.Ds1), m_dsnPdhCapabilities.DsnEnabled);
         canvas.SetNodeEnable(m_factory.NodeId(DsnPdhMapping.E1), m_dsnPdhCapabilities.PdhEnabled && !m_enableDs1Only);
         canvas.SetNodeEnable(m_factory.NodeId(DsnPdhMapping.E2), m_dsnPdhCapabilities.PdhEnabled && !m_enableDs1Only);
         canvas.SetNodeEnable(m_factory.NodeId(DsnPdhMapping.E3), m_dsnPdhCapabilities.PdhEnabled && !m_enableDs1Only);
         canvas.SetNodeEnable(m_factory.NodeId(DsnPdhMapping.E4), m_dsnPdhCapabilities.PdhEnabled && !m_enableDs1Only);

         canvas.SetConnectionEnable(m_factory.NodeId(DsnPdhMapping.Ds3),  m_factory.NodeId(DsnPdhMapping.E1), m_dsnPdhCapabilities.G747Enabled && !m_muxingDisabled);

         canvas.SetConnectionEnable(m_factory.NodeId(DsnPdhMapping.Ds3),  m_factory.NodeId(DsnPdhMapping.Ds1), !m_muxingDisabled);
         canvas.SetConnectionEnable(m_factory.NodeId(DsnPdhMapping.E2), m_factory.NodeId(DsnPdhMapping.E1),       !m_muxingDisabled);
         canvas.SetConnectionEnable(m_factory.NodeId(DsnPdhMapping.E3), m_factory.NodeId(DsnPdhMapping.E2),       !m_muxingDisabled);
         canvas.SetConnectionEnable(m_factory.NodeId(DsnPdhMapping.E4), m_factory.NodeId(DsnPdhMapping.E3), !m_muxingDisabled);
      }

      /// <summary>
      /// Removes every node in the TestFeatureId category, which covers the nodes added in
      /// PrepareTestCanvas.
      /// </summary>
      void ITestCanvasElement.CleanTestCanvas(ITestCanvas canvas)
      {
         canvas.RemoveNodesFromCategory(m_factory.TestFeatureId);
      }
      #endregion

      /// <summary>
      /// Only DS1, DS3 and E1 have an auxiliary Rx application, so E2 to E4 are untouched. These
      /// dependencies are first added as disabled in DoAddTestAppNodeDependencies.
      /// </summary>
      void ITFDsnPdh.DualRxTestAppEnable(bool dualRxEnable)
      {
         EnableTestAppDependency(m_factory.NodeId(DsnPdhMapping.Ds1), AppContainer.GetTestApp(TADs1Rx.AuxiliaryName), dualRxEnable);
         EnableTestAppDependency(m_factory.NodeId(DsnPdhMapping.Ds3), AppContainer.GetTestApp(TADs3Rx.AuxiliaryName), dualRxEnable);
         EnableTestAppDependency(m_factory.NodeId(DsnPdhMapping.E1), AppContainer.GetTestApp(TAE1Rx.AuxiliaryName), dualRxEnable);
      }


      protected override void DoAddTestAppNodeDependencies()
      {
         // Example: Direction Tx gives isRx false and isTx true, Rx gives the reverse, and any
         // other direction value sets both to true so Rx and Tx applications are bound together.
         bool isRx = Direction != TransmissionDirection.Tx;
         bool isTx = Direction != TransmissionDirection.Rx;
         // Transmitter or Reception
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.Ds1), AppContainer.GetTestApp(TADs1Rx.MainName), isRx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.Ds3), AppContainer.GetTestApp(TADs3Rx.MainName), isRx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.E1), AppContainer.GetTestApp(TAE1Rx.MainName), isRx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.E2), AppContainer.GetTestApp(TAE2Rx.Name), isRx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.E3), AppContainer.GetTestApp(TAE3Rx.Name), isRx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.E4), AppContainer.GetTestApp(TAE4Rx.Name), isRx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.Ds1), AppContainer.GetTestApp(TADs1Tx.Name), isTx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.Ds3), AppContainer.GetTestApp(TADs3Tx.Name), isTx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.E1), AppContainer.GetTestApp(TAE1Tx.Name), isTx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.E2), AppContainer.GetTestApp(TAE2Tx.Name), isTx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.E3), AppContainer.GetTestApp(TAE3Tx.Name), isTx);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.E4), AppContainer.GetTestApp(TAE4Tx.Name), isTx);

         // Second applications used for dual RX testing, when used, will default to disabled.
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.Ds1), AppContainer.GetTestApp(TADs1Rx.AuxiliaryName), false);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.Ds3), AppContainer.GetTestApp(TADs3Rx.AuxiliaryName), false);
         AddTestAppDependency(m_factory.NodeId(DsnPdhMapping.E1), AppContainer.GetTestApp(TAE1Rx.AuxiliaryName), false);
      }


      /// <summary>
      /// Each browser receives this feature. BrowserRx2 is the third browser created and the only
      /// one beyond the main Tx and Rx pair.
      /// </summary>
      protected override void DoCreateBrowsers()
      {
         m_browserTx = m_factory.CreateTestFeatureBrowserTx(this);
         m_browserRx = m_factory.CreateTestFeatureBrowserRx(this);
         m_browserRx2 = m_factory.CreateTestFeatureBrowserRx2(this);
      }

      /// <summary>
      /// Unregisters the same twelve enum types that DoCreateErrorsAndAlarmsTranslations registers.
      /// A type added to one list must be added to the other.
      /// </summary>
      protected override void DoRemoveErrorsAndAlarmsTranslation()
      {
         var service = WorkContext.Services.GetService<IAlarmErrorEnumTranslationService>();

         service.UnRegisterAlarm<Ds1AlarmType>();
         service.UnRegisterAlarm<Ds3AlarmType>();
         service.UnRegisterAlarm<E1AlarmType>();
         service.UnRegisterAlarm<E2AlarmType>();
         service.UnRegisterAlarm<E3AlarmType>();
         service.UnRegisterAlarm<E4AlarmType>();

         service.UnRegisterError<Ds1ErrorType>();
         service.UnRegisterError<Ds3ErrorType>();
         service.UnRegisterError<E1ErrorType>();
         service.UnRegisterError<E2ErrorType>();
         service.UnRegisterError<E3ErrorType>();
         service.UnRegisterError<E4ErrorType>();
      }

      protected override void DoCreateErrorsAndAlarmsTranslations()
      {
         var service = WorkContext.Services.GetService<IAlarmErrorEnumTranslationService>();

         service.RegisterAlarm<Ds1AlarmType>();
         service.RegisterAlarm<Ds3AlarmType>();
         service.RegisterAlarm<E1AlarmType>();
         service.RegisterAlarm<E2AlarmType>();
         service.RegisterAlarm<E3AlarmType>();
         service.RegisterAlarm<E4AlarmType>();

         service.RegisterError<Ds1ErrorType>();
         service.RegisterError<Ds3ErrorType>();
         service.RegisterError<E1ErrorType>();
         service.RegisterError<E2ErrorType>();
         service.RegisterError<E3ErrorType>();
         service.RegisterError<E4ErrorType>();
      }

      /// <summary>
      /// This feature stores no whiteboard data and adds no serializer types, so these overrides do
      /// nothing.
      /// </summary>
      protected override void DoPopulatePolymorphicSerializer() { }
      protected override void DoUnpopulatePolymorphicSerializer() { }
      protected override void DoStoreCommonData(IWhiteboardService storageService) { }
      protected override void DoRetrieveCommonData(IWhiteboardService retrievalService) { }

      #endregion //Methods

      #region Properties

      ITFDsnPdhBrowserTx ITFDsnPdh.BrowserTx {
         get { return m_browserTx; }
      }
      ITFDsnPdhBrowserRx ITFDsnPdh.BrowserRx {
         get { return m_browserRx; }
      }
      ITFDsnPdhBrowserRx ITFDsnPdh.BrowserRx2
      {
         get { return m_browserRx2; }
      }
      #endregion //Properties

   } //class


   /// <summary>
   /// Every instance equals every other instance and shares the type's hash code, so any
   /// DsnPdhWhiteboardKey addresses the same whiteboard entry.
   /// </summary>
   public class DsnPdhWhiteboardKey : IWhiteboardKey
   {
      #region IEquatable implementation
      public bool Equals(IWhiteboardKey other)
      {
         return other is DsnPdhWhiteboardKey;
      }

      public override bool Equals(Object obj)
      {
         // A null argument or one that is not an IWhiteboardKey becomes null here, and the typed
         // Equals then returns false.
         IWhiteboardKey other = obj as IWhiteboardKey;
         return Equals(other);
      }

      public override int GetHashCode()
      {
         return typeof (DsnPdhWhiteboardKey).GetHashCode();
      }

      #endregion
   }
} //ns
