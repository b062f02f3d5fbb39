/*
 * Supplies the localized column header texts for the services test result summary page. Each
 * property asks the base StringLoader for a string by key under LanguageEtherSam.ID, and the
 * constructor passes its globalization services on to the base.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
  public class EtheSamServicesTestResultSummaryStringLoader :  StringLoader, IEtheSamServicesTestResultSummaryStringLoader
  {
    public EtheSamServicesTestResultSummaryStringLoader(IGlobalizationServices globalizationServices)
      :base(globalizationServices)
    {

    }

    #region IEtheSamServicesTestResultSummaryStringLoader Members


    /// <summary>
    /// Nothing is cached here: every read of a header property calls GetString again, so the text
    /// is whatever the base lookup returns at that moment.
    /// </summary>
    public string DirectionHeader
    {
      get { return GetString(LanguageEtherSam.ID, "EtherSam.DirectionHeader"); }
    }

    public string FrameLossHeader
    {
      get { return  GetString(LanguageEtherSam.ID, "EtherSam.FrameLossHeader"); }
    }

    public string RTLHeader
    {
      get { return GetString(LanguageEtherSam.ID, "EtherSam.RTLHeader"); }
    }

    public string ThroughputHeader
    {
      get { return GetString(LanguageEtherSam.ID, "EtherSam.ThroughputHeader"); }
    }

    public string AvgThroughputHeader
    {
      get { return GetString(LanguageEtherSam.ID, "EtherSam.AvgThroughputHeader"); }
    }

    public string ServiceVerdictHeader
    {
      get { return GetString(LanguageEtherSam.ID, "EtherSam.ServiceVerdictHeader"); }
    }

    public string SLAVerdictHeader
    {
      get { return GetString(LanguageEtherSam.ID, "EtherSam.SLAVerdictHeader"); }
    }

    public string MaxJitterHeader
    {
      get { return GetString(LanguageEtherSam.ID, "EtherSam.MaxJitterHeader"); }
    }

    #endregion
  }


}
