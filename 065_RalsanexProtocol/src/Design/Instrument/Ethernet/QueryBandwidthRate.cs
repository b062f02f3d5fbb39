using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
#if(!ROBOT)
using System.Xml;
#endif

namespace Ralsanex.Protocol.Design.Instrument.Ethernet
{
  /// <summary>
  /// Query class of the interface IBandwidthRate
  /// </summary>
  public class QueryBandwidthRate : Query, ComBandwidthRate, IBandwidthRate
  {
    private double m_bps;
    private double m_fps;
    private double m_ifg;
    private double m_percent;

    /// <summary>
    /// Constructor: QueryBandwidthRate
    /// </summary>
    /// <param name="inputData">XmlDocument containing the results.</param>
    /// <param name="xPath">xPath of the requested element.</param>
    public QueryBandwidthRate(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
    }
    
    /// <summary>
    /// Constructor: QueryBandwidthRate
    /// </summary>
    /// <param name="changedObject">Object to query.</param>
    public QueryBandwidthRate(IBandwidthRate changedObject)
      : base(true)
    {
      m_bps = changedObject.Bps;
      m_fps = changedObject.Fps;
      m_ifg = changedObject.Ifg;
      m_percent = changedObject.Percent;
    }
#region properties
    public double Bps
    {
      get {
        if(this.UseObjectCopy)
        {
          return m_bps;
        }
        else
        {
          return GetSingleXmlDoubleValue(XPath + "/UnitContainer/Bps/Value");
        }
      }
    }

    public double Fps
    {
      get {
        if(this.UseObjectCopy)
        {
          return m_fps;
        }
        else
        {
          return GetSingleXmlDoubleValue(XPath + "/UnitContainer/Fps/Value");
        }
      }
    }

    public double Ifg
    {
      get {
        if(this.UseObjectCopy)
        {
          return m_ifg;
        }
        else
        {
          return GetSingleXmlDoubleValue(XPath + "/UnitContainer/Ifg/Value");
        }
      }
    }

    public double Percent
    {
      get {
        if(this.UseObjectCopy)
        {
          return m_percent;
        }
        else
        {
          return GetSingleXmlDoubleValue(XPath + "/UnitContainer/Percent/Value");
        }
      }
    }
#endregion
  }
}
