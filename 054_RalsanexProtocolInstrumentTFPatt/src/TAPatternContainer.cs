/*
 * Holds every test application of one pattern feature and gives typed access to them by name. The
 * constructor registers the applications in a fixed order. Each getter asks the base container for
 * the active application under the static name of its type, plus a lane index for lanes, and casts
 * the result to that type.
 */
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Protocol.Instrument.Framework.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
  internal class TAPatternContainer : TestAppContainer, ITAPatternContainer
  {
    public TAPatternContainer(
      TAPatternTx patternTxTelecom, 
      TAPatternTx patternTxDatacom,
      TAPatternRx patternRxTelecom,
      TAPatternRx patternRxDatacom,
      TAPatternRx patternAuxiliaryRx,
      TAPatternTx[] patternLaneTx,
      TAPatternRx[] patternLaneRx,
      TAPatternLaneControllerTx patternLaneControllerTx, 
      TAPatternLaneControllerRx patternLaneControllerRx, 
      TARtd rtd, 
      TASdt sdtMain,
      TASdt sdtAuxiliary,
      ITestFeature testFeature)
      : base(testFeature.Direction)
    {
      // For a single-direction feature, the factory passes null for the other direction's
      // applications. These calls receive those nulls as given.
      AddApplication(patternTxTelecom);
      AddApplication(patternTxDatacom);
      AddApplication(patternRxTelecom);
      AddApplication(patternRxDatacom);
      AddApplication(patternAuxiliaryRx);
      AddApplication(rtd);
      AddApplication(sdtMain);
      AddApplication(sdtAuxiliary);

      // Rx lanes are added before Tx lanes. Each array has MaxPatternLanes entries, which may all
      // be null for the excluded direction.
      foreach (var patternRx in patternLaneRx)
        AddApplication(patternRx);
      foreach (var patternTx in patternLaneTx)
        AddApplication(patternTx);

      AddApplication(patternLaneControllerTx);
      AddApplication(patternLaneControllerRx);
    }

    public TAPatternTx PatternTxDatacom
    {
      // Telecom and Datacom share the TAPatternTx type and are told apart only by the name
      // constant.
      get { return (TAPatternTx) GetActiveApplication(TAPatternTx.MainDatacomName); }
    }

    public TAPatternRx PatternRxDatacom
    {
      get { return (TAPatternRx)GetActiveApplication(TAPatternRx.MainDatacomName); }
    }

    public TAPatternTx PatternTxTelecom
    {
      get { return (TAPatternTx) GetActiveApplication(TAPatternTx.MainTelecomName); }
    }

    public TAPatternRx PatternRxTelecom
    {
      get { return (TAPatternRx) GetActiveApplication(TAPatternRx.MainTelecomName); }
    }

    public TAPatternRx PatternAuxiliaryRx
    {
      get { return (TAPatternRx) GetActiveApplication(TAPatternRx.AuxiliaryName); }
    }

    public TAPatternTx LaneTx(int laneNumber)
    {
      // laneNumber is the 0-based index the factory gave each lane at creation, so valid lanes run
      // 0 to 19.
      return (TAPatternTx) GetActiveApplication(TAPatternTx.LaneName, laneNumber);
    }

    public TAPatternRx LaneRx(int laneNumber)
    {
      return (TAPatternRx) GetActiveApplication(TAPatternRx.LaneName, laneNumber);
    }

    public List<TAPatternTx> LanesTx
    {
      // Builds a new list on every read. The Cast throws if an application registered under the
      // lane name is not a TAPatternTx.
      get { return GetActiveApplications(TAPatternTx.LaneName).Cast<TAPatternTx>().ToList(); }
    }

    public List<TAPatternRx> LanesRx
    {
      get { return GetActiveApplications(TAPatternRx.LaneName).Cast<TAPatternRx>().ToList(); }
    }

    public TARtd Rtd
    {
      // Rtd, SdtMain, and SdtAuxiliary exist only for features that include the Rx direction.
      get { return (TARtd) GetActiveApplication(TARtd.Name); }
    }

    public TASdt SdtMain
    {
      get { return (TASdt) GetActiveApplication(TASdt.MainName); }
    }

    public TASdt SdtAuxiliary
    {
      get { return (TASdt) GetActiveApplication(TASdt.AuxiliaryName); }
    }

    public TAPatternLaneControllerTx PatternLaneControllerTx
    {
      get
      {
        // Looks the application up by TAPatternLaneControllerTx.Name, the same string that
        // application passes as its own name to the base constructor.
        return
          (TAPatternLaneControllerTx) GetActiveApplication(TAPatternLaneControllerTx.Name);
      }
    }

    public TAPatternLaneControllerRx PatternLaneControllerRx
    {
      get
      {
        return
          (TAPatternLaneControllerRx) GetActiveApplication(TAPatternLaneControllerRx.Name);
      }
    }
  }
}
