/*
 * Exposes trace-route injection settings for the report generator from one of two sources: an XML
 * document read by XPath under the Injection node, or values copied from a live object in the
 * constructor. Each getter checks UseObjectCopy to choose the copied field or an XML lookup, and
 * every setter throws QueryException, so the object can only be read. Min and max lookups for
 * DestinationIp read IPv4 address nodes, and other members go to the base class.
 */
namespace Ralsanex.Protocol.Ping.Instrument
{
  using System;
  using System.Xml;
  using Ralsanex.Protocol.Design;
  using Ralsanex.Protocol.Support;
  using Ralsanex.Protocol.Design.Instrument;
  using Ralsanex.Protocol.Instrument.Interop;


  public class QueryTraceRouteInjection : QueryBaseInjection, ITraceRouteInjection
  {
    /// <summary>
    /// Copied values are filled only when the source state is read-only or editable; otherwise they
    /// keep their defaults of false, null and 0.
    /// </summary>
    private bool m_activationStatus;
    private string m_destinationIp;
    private int m_maxHopCount;
    private int m_timeout;

    // IterateONLY Query Infrastructure
    public QueryTraceRouteInjection(XmlDocument inputData, string xPath)
      : base(inputData, xPath + "/Injection")
    { }

    // Read/Write Query Infrastructure
    public QueryTraceRouteInjection(IBaseObject changedObject)
      : base(changedObject)
    { 
      // The cast to ITraceRouteInjection happens only for these two states, so other states never
      // touch the source's properties.
      switch(GetObjectState())
      {
        case EObjectState.ObjectStateReadOnly :
        case EObjectState.ObjectStateEditable :
          ITraceRouteInjection Injection = (ITraceRouteInjection)changedObject;
          m_activationStatus = Injection.ActivationStatus;
          m_destinationIp = Injection.DestinationIp;
          m_maxHopCount = Injection.MaxHopCount;
          m_timeout = Injection.Timeout;
          break;
        default :
          break;
      }
    }

    #region ITraceRouteInjection Members

    public bool ActivationStatus
    {
      get 
      {
        // In XML mode the value is parsed from the ActivationStatus/Value node on every call
        // rather than cached.
        if (UseObjectCopy)
          return m_activationStatus;
        else
          return (this.GetSingleXmlBoolValue(XPath +"/ActivationStatus/Value"));
      }
      set
      {
        // Every setter in this class throws, so any write through ITraceRouteInjection fails.
        throw new QueryException("QueryTraceRouteInjection.set_ActivationStatus",
          "Can't be called by the Report Generator");
      }
    }

    public string DestinationIp
    {
      get 
      {
        if (UseObjectCopy)
          return m_destinationIp;
        // The IpVersion node chooses the subtree: V4 reads DestinationIp/Ipv4Address/Value, while
        // V6 reads the separate DestinationIpv6/Ipv6Address/Value node.
        EIpVersion IpVersion = (EIpVersion)GetSingleXmlEnumValue(XPath + "/IpVersion/Value", typeof(EIpVersion));
        switch(IpVersion)
        {
          case EIpVersion.IpVersionV4:
            return GetSingleXmlValue(XPath+"/DestinationIp/Ipv4Address/Value");
          case EIpVersion.IpVersionV6:
            return GetSingleXmlValue(XPath+"/DestinationIpv6/Ipv6Address/Value");
          default:
            // Any other parsed enum value raises QueryException instead of returning an address.
            throw new QueryException("QueryTraceRouteInjection.get_DestinationIp",
              "Invalid Internet Protocol Version");
        }
      }
      set
      {
        throw new QueryException("QueryTraceRouteInjection.set_DestinationIp",
          "Can't be called by the Report Generator");
      }
    }

    public int Timeout
    {
      get 
      {
        if (UseObjectCopy)
          return m_timeout;
        else
          return (this.GetSingleXmlIntValue(XPath+"/Timeout/Value"));
      }
      set
      {
        throw new QueryException("QueryTraceRouteInjection.set_Timeout",
          "Can't be called by the Report Generator");
      }
    }

    public int MaxHopCount
    {
      get 
      {
        if (UseObjectCopy)
          return m_maxHopCount;
        else
          return (this.GetSingleXmlIntValue(XPath+"/MaxHopCount/Value"));
      }
      set
      {
        throw new QueryException("QueryTraceRouteInjection.set_MaxHopCount",
          "Can't be called by the Report Generator");
      }
    }

    #endregion

        /// <summary>
        /// Only DestinationIp in XML mode is handled here; copy mode and every other member use the
        /// base class result.
        /// </summary>
        public override object GetMemberMinValue(string memberId)
        {
            switch (UseObjectCopy)
            {
                case false:
                    switch (memberId.CompareTo("DestinationIp") == 0)
                    {
                        case false:
                            return base.GetMemberMinValue(memberId);
                        default:
                            // For memberId "DestinationIp" this reads XPath +
                            // "/DestinationIp/Min/Ipv4Address/Value", always from the IPv4 node.
                            return GetSingleXmlValue(XPath + "/" + memberId + "/Min/Ipv4Address/Value");
                    }
                default:
                    return base.GetMemberMinValue(memberId);
            }
        }

        /// <summary>
        /// Same selection as GetMemberMinValue, reading the Max node instead of Min.
        /// </summary>
        public override object GetMemberMaxValue(string memberId)
        {
            switch (UseObjectCopy)
            {
                case false:
                    switch (memberId.CompareTo("DestinationIp") == 0)
                    {
                        case false:
                            return base.GetMemberMaxValue(memberId);
                        default:
                            return GetSingleXmlValue(XPath + "/" + memberId + "/Max/Ipv4Address/Value");
                    }
                default:
                    return base.GetMemberMaxValue(memberId);
            }
        }
  }
}
