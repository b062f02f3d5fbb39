/*
 * Builds every part of the pattern test feature: the feature instance, its setup control, its
 * hardware configuration, its container of test applications, its Tx and Rx browsers, and the
 * canvas node IDs. Each call returns a new object, and the shared work context is passed into
 * everything it builds. The container is built from the feature's transmission direction. The
 * browsers later read that container back from the feature, so CreateTestFeatureAppContainer must
 * have produced it first. Node IDs made here are mapped to test manager nodes by
 * PatternHardwareConfiguration.FillTmInfo.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
  [CoverageExcludeAttribute]
  public class PatternFactory : IPatternFactory
  {
    /// <summary>
    /// Sizes both lane arrays and bounds both lane loops, so lanes are numbered 0 to 19. Both
    /// arrays keep this length even when only one direction is built.
    /// </summary>
    public const int MaxPatternLanes = 20;

    /// <summary>
    /// The single work context handed to every setup control, hardware configuration, application,
    /// and feature this factory creates.
    /// </summary>
    private readonly IWorkContext m_workContext;

    public PatternFactory(IWorkContext workContext)
    {
      m_workContext = workContext;
    }

    ICtrlTestFeatureSetup ITestFeatureFactory.CreateCtrlTestFeatureSetup(ITestFeature testFeature)
    {
      // The setup control also receives this factory, so it can call back into it.
      return new DbPatternSetupCtrl(this, testFeature, m_workContext);
    }

    /// <summary>
    /// The returned configuration gets only the work context; the instrument and feature passed in
    /// are not forwarded.
    /// </summary>
    ITestFeatureHardwareConfiguration ITestFeatureFactory.CreateTestFeatureHardwareConfiguration(IComProtocolInstrument instrument, ITestFeature testFeature)
    {
      return new PatternHardwareConfiguration(m_workContext);
    }

    IAttributedDbObject ITestFeatureFactory.CreateTestFeatureObjectData(IDbObjectID testFeatureContextID)
    {
      return null;
    }

    /// <summary>
    /// Creates Tx applications unless the direction is Rx, and Rx applications unless it is Tx, so
    /// any other direction value gets both sets. Applications for an excluded direction stay null.
    /// </summary>
    ITestAppContainer ITestFeatureFactory.CreateTestFeatureAppContainer(ITestFeature testFeature, IDbObjectID testAppContext)
    {
      // Pattern applications
      TAPatternTx patternTxTelecom = null;
      TAPatternTx patternTxDatacom = null;
      TAPatternRx patternRxTelecom = null;
      TAPatternRx patternRxDatacom = null;
      TAPatternLaneControllerTx patternLaneControllerTx = null;
      TAPatternLaneControllerRx patternLaneControllerRx = null;
      TAPatternRx patternAuxiliaryRx = null;
      // Both arrays are allocated whatever the direction. For a single-direction feature, one of
      // them stays filled with nulls.
      TAPatternTx[] patternLaneTx = new TAPatternTx[MaxPatternLanes];
      TAPatternRx[] patternLaneRx = new TAPatternRx[MaxPatternLanes];

      // Generic applications
      TARtd rtd = null;
      TASdt sdtMain = null;
      TASdt sdtAuxiliary = null;

      // A pure Rx feature skips this block. Tx and any combined direction enter it.
      if (testFeature.Direction != TransmissionDirection.Rx)
      {
        patternTxTelecom = new TAPatternTx(m_workContext, testAppContext,
                                           TxApplicationType.MainTelecom);
        patternTxDatacom = new TAPatternTx(m_workContext, testAppContext,
                                           TxApplicationType.MainDatacom);

        // Create lane Tx applications
        for (int tone_counter = 0; tone_counter < MaxPatternLanes; tone_counter++)
        {
          // The loop counter becomes the lane number, 0 to 19. It is the same index the
          // container's LaneTx(laneNumber) looks up later.
          patternLaneTx[tone_counter] = new TAPatternTx(m_workContext, testAppContext,
                                                    TxApplicationType.Lane, tone_counter);
        }

        patternLaneControllerTx = new TAPatternLaneControllerTx(m_workContext,
                                                                testAppContext);
      }

      // A pure Tx feature skips this block, so it gets no Rx pattern, RTD, SDT, or Rx lane
      // controller applications.
      if (testFeature.Direction != TransmissionDirection.Tx)
      {
        patternRxTelecom = new TAPatternRx(m_workContext, testAppContext,
                                           RxApplicationType.MainTelecom);
        patternRxDatacom = new TAPatternRx(m_workContext, testAppContext,
                                           RxApplicationType.MainDatacom);
        patternAuxiliaryRx = new TAPatternRx(m_workContext, testAppContext,
                                             RxApplicationType.Auxiliary);

        // Create lane Rx applications
        for (int tone_counter = 0; tone_counter < MaxPatternLanes; tone_counter++)
        {
          patternLaneRx[tone_counter] = new TAPatternRx(m_workContext, testAppContext,
                                                    RxApplicationType.Lane, tone_counter);
        }

        // Generic applications
        rtd = new TARtd(m_workContext, testAppContext);
        // The generic RTD and the two SDT applications (Main and Auxiliary) exist only on the
        // receive side.
        sdtMain = new TASdt(m_workContext, testAppContext, RxApplicationType.Main);
        sdtAuxiliary
          = new TASdt(m_workContext, testAppContext, RxApplicationType.Auxiliary);

        patternLaneControllerRx = new TAPatternLaneControllerRx(m_workContext,
                                                                testAppContext);
      }

      // Every slot is passed, including the nulls for the excluded direction and the lane arrays
      // that may hold only nulls.
      return new TAPatternContainer(patternTxTelecom,
                                    patternTxDatacom,
                                    patternRxTelecom,
                                    patternRxDatacom,
                                    patternAuxiliaryRx,
                                    patternLaneTx,
                                    patternLaneRx,
                                    patternLaneControllerTx,
                                    patternLaneControllerRx,
                                    rtd,
                                    sdtMain,
                                    sdtAuxiliary,
                                    testFeature);
    }

    ITFPatternBrowserTx IPatternFactory.CreateTestFeatureBrowserTx(ITestFeature testFeature)
    {
      // The direct cast throws InvalidCastException if the feature's exposed container is not an
      // ITAPatternContainer, such as one built by another factory.
      return new TFPatternBrowserTx(
        ((ITAPatternContainer) testFeature.AppContainerIfExposed));
    }

    ITFPatternBrowserRx IPatternFactory.CreateTestFeatureBrowserRx(ITestFeature testFeature)
    {
      // CreateTestFeatureBrowserRx and CreateTestFeatureBrowserRx2 differ only in the Rx
      // application type: Main here, Auxiliary in the second.
      return new TFPatternBrowserRx(((ITAPatternContainer) testFeature.AppContainerIfExposed),
                                    RxApplicationType.Main);
    }

    ITFPatternBrowserRx IPatternFactory.CreateTestFeatureBrowserRx2(ITestFeature testFeature)
    {
      return new TFPatternBrowserRx(((ITAPatternContainer) testFeature.AppContainerIfExposed),
                                    RxApplicationType.Auxiliary);
    }

    ITestFeatureID ITestFeatureFactory.TestFeatureId
    {
      // A new ID object is created on every read of this property.
      get { return new PatternTestFeatureID(); }
    }

    ITestFeature IPatternFactory.CreateTestFeatureInstance(TransmissionDirection direction)
    {
      return new TFPattern(this, m_workContext, direction);
    }

    ITestCanvasNodeId IPatternFactory.NodeId(PatternType patternType)
    {
      return new PatternTestCanvasNodeId(patternType);
    }
  
    ITestCanvasNodeId IPatternFactory.LaneNodeId(int laneNumber)
    {
      // The lane number given here is later turned by FillTmInfo into First = number + 1 and
      // Instance = number.
      return new PatternLaneTestCanvasNodeId(laneNumber);
    }
  }
}
