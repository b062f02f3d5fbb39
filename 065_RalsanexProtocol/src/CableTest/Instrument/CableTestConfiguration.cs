using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
#if(!ROBOT)
#endif

namespace Ralsanex.Protocol.CableTest.Instrument
{
  /// <summary>
  /// Implementation of the interface ICableTestConfiguration
  /// </summary>
  public class CableTestConfiguration : BaseObject, ICableTestConfiguration
  {
    private readonly ICableTestConfiguration comObject;

    #region Constructor
    internal CableTestConfiguration(object comObject)
      : base((IBaseObject) (ICableTestConfiguration) comObject)
    {
      this.comObject = (ICableTestConfiguration) comObject;
    }
    
    internal CableTestConfiguration(ICableTestConfiguration comObject)
      : base(comObject)
    {
      this.comObject = comObject;
    }
    #endregion
    
    #region Static GetInstance
    public static CableTestConfiguration GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
    {
      CableTestConfiguration retVal = factoryProvider
        .InterfaceFactory
        .GetCableTestConfiguration(testNumber) as CableTestConfiguration;
      return WrapBaseObjectInEventProxy<CableTestConfiguration>(
        retVal,
        factoryProvider
        .InterfaceFactory
        .Instrument
        );
    }
    
    public static CableTestConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider)
    {
      CableTestConfiguration retVal = factoryProvider.InterfaceFactory.GetCableTestConfiguration() as CableTestConfiguration;
      return WrapBaseObjectInEventProxy<CableTestConfiguration>(
        retVal,
        factoryProvider.InterfaceFactory.Instrument
        );
    }
    
    [Obsolete("Should use GetInstance(FilterPortNumber portNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
    public static CableTestConfiguration GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
    {
      return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
    }
    
    public static CableTestConfiguration GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
    {
      CableTestConfiguration retVal = factoryProvider
        .InterfaceFactory
        .GetCableTestConfiguration(portNumber) as CableTestConfiguration;
      return WrapBaseObjectInEventProxy<CableTestConfiguration>(
        retVal,
        factoryProvider
        .InterfaceFactory
        .Instrument
        );
    }
    #endregion
    
    # region properties
    public EWiringStandardsTypes WiringStandard
    {
      get {
        return comObject.WiringStandard;
      }
      set {
        comObject.WiringStandard = value;
      }
    }
    #endregion
    
    #region Methods

    public ComCableTestWiringStandardList GetAvailableWiringStandardList()
    {
      return new CableTestWiringStandardList(comObject.GetAvailableWiringStandardList());
    }
    public void ResetConfiguration()
    {
      comObject.ResetConfiguration();
    }
    #endregion
  }
}
