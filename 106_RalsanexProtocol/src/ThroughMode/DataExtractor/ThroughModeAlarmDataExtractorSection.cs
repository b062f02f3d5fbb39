/*
 * Reads alarm durations for two through-mode ports from several page models and writes them into
 * the test summary built by the TestSummaryHelper singleton. The constructor does all the work. It
 * fetches and refreshes seven page models, then runs the same sequence for each port: clone the
 * "linkAlarmSeconds" group, write the port id, and write the loss-of-signal, link-down and
 * frequency alarm seconds. Each alarm is written only when its display state is neither
 * Unsupported nor Unapplicable. After both ports, it removes the group named by that key and links
 * each port title to the matching entry of the Ethernet port model's PortId items.
 */
namespace Ralsanex.Protocol.ThroughMode.DataExtractor
{
  using Ralsanex.Protocol.Design.DataExtractor;
  using Ralsanex.Protocol.Design.Presentation;
  using Ralsanex.Protocol.Port.Presentation;
  using Ralsanex.Protocol.ThroughMode.Presentation;

  /// <summary>
  /// A data extractor section whose only behaviour is its constructor, which fills the alarm part
  /// of the test summary as soon as the section is created.
  /// </summary>
  public class ThroughModeAlarmDataExtractorSection : DataExtractorSection
  {
    #region Fields
    #region Private

    /// <summary>
    /// Page models looked up once in the constructor. The MAC models supply port titles, the PCS
    /// models supply link-down alarms, and the through-mode models supply loss-of-signal and
    /// frequency alarms.
    /// </summary>
    private readonly MacPort1PageModel             m_macPort1PageModel;
    private readonly MacPort2PageModel             m_macPort2PageModel;
    private readonly PcsPort1PageModel             m_pcsPort1PageModel;
    private readonly PcsPort2PageModel             m_pcsPort2PageModel;
    private readonly EthernetPortPageModel         m_portPageModel;
    private readonly ThroughModeElectricalRJ45PageModel m_throughModeElectricalRj45PageMode;
    private readonly ThroughModeOpticalPageModel   m_throughModeOpticalPageModel;

    /// <summary>
    /// Scratch string that holds the value about to be written to a summary node. Because it is
    /// readonly, it can be reassigned only inside this constructor, which it is many times.
    /// </summary>
    private readonly string m_nodeValue;

    #endregion Private

    #endregion Fields
    
    #region Constructors

    /// <summary>
    /// The provider is handed to the base class, and the lookups below read it back through the
    /// inherited PageModelProvider. Any failure in a lookup, cast or helper call therefore surfaces
    /// as a failed construction.
    /// </summary>
    public ThroughModeAlarmDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
    {
      m_nodeValue = string.Empty;

      // Each key pairs a page model type with the same second argument, 1, so exactly one instance
      // of each type is requested.
      var portPageModelID                  = new PageModelID(typeof(MacPort1PageModel),                        1);
      var port2PageModelID                 = new PageModelID(typeof(MacPort2PageModel),                        1);
      var pcsPort1PageModelID              = new PageModelID(typeof(PcsPort1PageModel),                        1);
      var pcsPort2PageModelID              = new PageModelID(typeof(PcsPort2PageModel),                        1);
      var portPageModelID2                 = new PageModelID(typeof(EthernetPortPageModel),                    1);
      var throughModeElectricalRj45PageMde = new PageModelID(typeof(ThroughModeElectricalRJ45PageModel),       1);
      var throughModeOpticalPageModelID    = new PageModelID(typeof(ThroughModeOpticalPageModel),              1);

      // These are explicit casts. If the provider returns an object of another type, the cast
      // throws InvalidCastException and construction stops.
      m_macPort1PageModel  = (MacPort1PageModel)PageModelProvider.GetPageModel(portPageModelID);
      m_macPort2PageModel  = (MacPort2PageModel)PageModelProvider.GetPageModel(port2PageModelID);
      m_pcsPort1PageModel  = (PcsPort1PageModel)PageModelProvider.GetPageModel(pcsPort1PageModelID);
      m_pcsPort2PageModel  = (PcsPort2PageModel)PageModelProvider.GetPageModel(pcsPort2PageModelID);
      m_portPageModel      = (EthernetPortPageModel)this.PageModelProvider.GetPageModel(portPageModelID2);

      m_throughModeElectricalRj45PageMode = (ThroughModeElectricalRJ45PageModel)PageModelProvider.GetPageModel(throughModeElectricalRj45PageMde);
      m_throughModeOpticalPageModel = (ThroughModeOpticalPageModel)PageModelProvider.GetPageModel(throughModeOpticalPageModelID);

      // Update all Page Models
      m_portPageModel.Update();
      // Every alarm value read below is taken after these Update calls, so they must stay ahead of
      // the first read.
      m_macPort1PageModel.Update();
      m_throughModeOpticalPageModel.Update();
      m_macPort2PageModel.Update();
      m_pcsPort1PageModel.Update();
      m_pcsPort2PageModel.Update();
      m_throughModeElectricalRj45PageMode.Update();
      m_throughModeElectricalRj45PageMode.Update();
      


      // Port 1 starts with a clone of the "linkAlarmSeconds" group; the port id and alarm nodes
      // written next use the same keys for both ports.
      TestSummaryHelper.GetInstance().CloneGroup("linkAlarmSeconds", false, true);
      // The port 1 title string from the MAC port 1 model is passed to GetValidValueFromMDF, and
      // the string it returns becomes the alarmPortId node.
      m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("alarmPortId",m_macPort1PageModel.StringLoader.Port1Title);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("alarmPortId", m_nodeValue, false, true);

      // Alarms whose display state is Unsupported or Unapplicable are skipped entirely. Otherwise
      // the state is cast to EObjectState and passed with the value; an enum-to-enum cast keeps
      // the underlying number, so this relies on the two enums sharing numbering.
      if (m_throughModeOpticalPageModel.Port1LOS.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && m_throughModeOpticalPageModel.Port1LOS.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
      {
        // The Seconds value is turned into the node string by the inherited GetValidNumericValue.
        m_nodeValue = GetValidNumericValue(m_throughModeOpticalPageModel.Port1LOS.Seconds);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("losAlarmSeconds", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughModeOpticalPageModel.Port1LOS.DisplayState));
      }

      // Link-down seconds for port 1 come from the PCS port 1 model under the same state filter.
      if (m_pcsPort1PageModel.LinkDown.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && m_pcsPort1PageModel.LinkDown.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
      {
        m_nodeValue = GetValidNumericValue(m_pcsPort1PageModel.LinkDown.Seconds);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("linkAlarmSeconds", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_pcsPort1PageModel.LinkDown.DisplayState));
      }

      // The frequency alarm for port 1 is read from the electrical RJ45 model, again only outside
      // the Unsupported and Unapplicable states.
      if (m_throughModeElectricalRj45PageMode.Port1FrequencyAlarm.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && m_throughModeElectricalRj45PageMode.Port1FrequencyAlarm.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
      {
        m_nodeValue = GetValidNumericValue(m_throughModeElectricalRj45PageMode.Port1FrequencyAlarm.Seconds);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("frequencyAlarmSeconds", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughModeElectricalRj45PageMode.Port1FrequencyAlarm.DisplayState));
      }

      // Second Port
      TestSummaryHelper.GetInstance().CloneGroup("linkAlarmSeconds", false, true);
      // Port 2 repeats the port 1 sequence after its own CloneGroup call. It uses the port 2 title
      // from the MAC port 2 model and the Port2 alarm fields.
      m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("alarmPortId", m_macPort2PageModel.StringLoader.Port2Title);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("alarmPortId", m_nodeValue, false, true);

      if (m_throughModeOpticalPageModel.Port2LOS.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && m_throughModeOpticalPageModel.Port2LOS.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
      {
        m_nodeValue = GetValidNumericValue(m_throughModeOpticalPageModel.Port2LOS.Seconds);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("losAlarmSeconds", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughModeOpticalPageModel.Port2LOS.DisplayState));
      }

      if (m_pcsPort2PageModel.LinkDown.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && m_pcsPort2PageModel.LinkDown.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
      {
        m_nodeValue = GetValidNumericValue(m_pcsPort2PageModel.LinkDown.Seconds);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("linkAlarmSeconds", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_pcsPort2PageModel.LinkDown.DisplayState));
      }
      if (m_throughModeElectricalRj45PageMode.Port2FrequencyAlarm.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && m_throughModeElectricalRj45PageMode.Port2FrequencyAlarm.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
      {
        m_nodeValue = GetValidNumericValue(m_throughModeElectricalRj45PageMode.Port2FrequencyAlarm.Seconds);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("frequencyAlarmSeconds", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughModeElectricalRj45PageMode.Port2FrequencyAlarm.DisplayState));
      }

      // Runs once, after both ports have written their values.
      TestSummaryHelper.GetInstance().RemoveGroup("linkAlarmSeconds");

      //Link to param sets
      TestSummaryHelper.GetInstance().LinkResultsToParamGroup("alarmPortId", m_macPort1PageModel.StringLoader.Port1Title, "portId", m_portPageModel.PortId.Items[0]);
      // The port 1 title was linked to PortId.Items[0] just above. This line pairs the port 2
      // title with Items[1], so PortId must hold at least two items here.
      TestSummaryHelper.GetInstance().LinkResultsToParamGroup("alarmPortId", m_macPort2PageModel.StringLoader.Port2Title, "portId", m_portPageModel.PortId.Items[1]);
    }

    #endregion Constructors
  }
}
