using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
#if(!ROBOT)
#endif

namespace Ralsanex.Protocol.Sat.Instrument
{
  /// <summary>
  /// Implementation of the interface ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged
  /// </summary>
  public class SatOverviewOfSatSingleServiceTestStatisticBinaryMerged
    : BaseObject
    , ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged
  {
    private readonly ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged comObject;

    #region Constructor
    internal SatOverviewOfSatSingleServiceTestStatisticBinaryMerged(ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged comObject) : base(comObject) { this.comObject = comObject; }
    internal SatOverviewOfSatSingleServiceTestStatisticBinaryMerged(object comObject) : base((IBaseObject) (ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged) comObject) { this.comObject = (ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged) comObject; }
    #endregion

    #region Static GetInstance
    public static SatOverviewOfSatSingleServiceTestStatisticBinaryMerged GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
    {
      SatOverviewOfSatSingleServiceTestStatisticBinaryMerged retVal = factoryProvider.InterfaceFactory.GetSatOverviewOfSatSingleServiceTestStatisticBinaryMerged(portNumber) as SatOverviewOfSatSingleServiceTestStatisticBinaryMerged;
      return WrapBaseObjectInEventProxy<SatOverviewOfSatSingleServiceTestStatisticBinaryMerged>(
        retVal,
        factoryProvider.InterfaceFactory.Instrument
        );
    }
    #endregion

    #region Methods
    public byte[] GetByteArray()
    {
      return comObject.GetByteArray();
    }
    #endregion
  }
}
