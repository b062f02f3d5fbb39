/*
 * Holds ten traffic stream MAC injection objects and ten traffic stream injection objects for one
 * port, one pair for each stream identifier 0 to 9, for the VLAN page. OnGetInterfaces fills both
 * arrays and OnReleaseInterfaces releases and clears every slot. The accessors index the arrays by
 * the identifier's integer value, and TrafficStreamInjectionMainInstance returns slot 0, so each
 * returns null before acquisition and after release.
 */
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using System;
using Ralsanex.Protocol.Stream.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
  public class EtherSamVLanInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtheSamVLanInterfaceLoader
  {
    private readonly TrafficStreamInjection[] m_trafficStreamInjectionStreamList;
    private readonly TrafficStreamMacInjection[] m_trafficStreamMacInjectionStreamList;
    private readonly FilterPortNumber m_portNumber;

    public EtherSamVLanInterfaceLoader(FilterPortNumber portNumber)
    {
      m_portNumber = portNumber;
      m_trafficStreamMacInjectionStreamList = new TrafficStreamMacInjection[10];
      m_trafficStreamInjectionStreamList = new TrafficStreamInjection[10];
    }

    #region IEtheSamVLanInterfaceLoader Members

    public Ralsanex.Protocol.Instrument.Interop.ITrafficStreamMacInjection TrafficStreamMacInjectionInstance(ETrafficStreamIdentifier streamNumber)
    {
      // An identifier whose integer value is outside 0 to 9 throws IndexOutOfRangeException from
      // the array access.
      return m_trafficStreamMacInjectionStreamList[(int)streamNumber];
    }

    public Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection TrafficStreamInjectionInstance(ETrafficStreamIdentifier streamNumber)
    {
      return m_trafficStreamInjectionStreamList[(int)streamNumber];
    }

    public Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection TrafficStreamInjectionMainInstance
    {
      get { return m_trafficStreamInjectionStreamList[0]; }
    }

    #endregion 

    protected override void OnGetInterfaces()
    {
      for (int i = 0; i < 10; i++)
      {
        // Port 1 addresses each object by the stream number built from identifier i, while port 2
        // converts that stream number to a service number first; for any other port both arrays
        // stay all null.
        if (m_portNumber == FilterPortNumber.PortNumber1)
        {
          m_trafficStreamMacInjectionStreamList[i] = TrafficStreamMacInjection.GetInstance(m_portNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), this.Instrument);
          m_trafficStreamInjectionStreamList[i] = TrafficStreamInjection.GetInstance(m_portNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), this.Instrument);
        }
        else if (m_portNumber == FilterPortNumber.PortNumber2)
        {
          m_trafficStreamMacInjectionStreamList[i] = TrafficStreamMacInjection.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), this.Instrument);
          m_trafficStreamInjectionStreamList[i] = TrafficStreamInjection.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), this.Instrument);
        }
      }
    }

    protected override void OnReleaseInterfaces()
    {
      ReleaseInterfaceInstance(m_trafficStreamMacInjectionStreamList);
      ReleaseInterfaceInstance(m_trafficStreamInjectionStreamList);
    }

    /// <summary>
    /// Releases and nulls each non-null slot in place, so the readonly arrays are emptied without
    /// being replaced.
    /// </summary>
    private static void ReleaseInterfaceInstance(Ralsanex.Protocol.Design.Instrument.BaseObject[] baseObjects)
    {
      if (baseObjects == null)
        return;

      if (baseObjects.Length <= 0)
        return;

      // An exception from any release is swallowed and ends the loop, so slots after the failing
      // one keep their references and are not released.
      try
      {
        for (int i = 0; i < baseObjects.Length; i++)
        {
          if (baseObjects[i] != null)
          {
            BaseObject.ReleaseInstance(baseObjects[i]);
            baseObjects[i] = null;
          }
        }
      }
      catch (Exception)
      {
      }
    }

  }
}
