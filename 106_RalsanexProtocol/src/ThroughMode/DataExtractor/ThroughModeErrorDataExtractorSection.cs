/*
 * Reads per-port error counters for two through-mode ports and writes one test summary entry per
 * counter through the TestSummaryHelper singleton. The constructor fetches and refreshes five page
 * models. It then checks six counters on each port: symbol errors from the PCS model, and FCS,
 * jabber, runt, undersize and alignment from the MAC model. For each counter whose display state
 * is neither Unapplicable nor Editable, it clones the "portErrorType" group and writes the port
 * id, an error type label and the count. Finally it removes that group and links both port titles
 * to the Ethernet port model's PortId items.
 */
namespace Ralsanex.Protocol.ThroughMode.DataExtractor
{
  using Ralsanex.Protocol.Design.DataExtractor;
  using Ralsanex.Protocol.Design.Presentation;
  using Ralsanex.Protocol.Port.Presentation;
  using Ralsanex.Protocol.ThroughMode.Presentation;
  using Ralsanex.Protocol.Instrument.Interop;

  /// <summary>
  /// A data extractor section whose work is done entirely in its constructor, which fills the error
  /// part of the test summary when the section is created.
  /// </summary>
  public class ThroughModeErrorDataExtractorSection : DataExtractorSection
  {
    #region Fields
    #region Private
    /// <summary>
    /// Page models looked up once in the constructor. The PCS models supply symbol counts, the MAC
    /// models supply the other counters and the port titles, and the Ethernet port model supplies
    /// PortId.
    /// </summary>
    private readonly MacPort1PageModel     m_macPort1PageModel;
    private readonly MacPort2PageModel     m_macPort2PageModel;
    private readonly PcsPort1PageModel     m_pcsPort1PageModel;
    private readonly PcsPort2PageModel     m_pcsPort2PageModel;
    private readonly EthernetPortPageModel m_portPageModel;

    /// <summary>
    /// Scratch string for the formatted error count. It is readonly, so only this constructor can
    /// reassign it, and it does so once per written counter.
    /// </summary>
    private readonly string m_nodeValue;

    #endregion Private

    #endregion Fields

    #region Constructors

    /// <summary>
    /// The base class receives the provider, and the lookups go through the inherited
    /// PageModelProvider. An exception anywhere below aborts construction with the summary only
    /// partly written.
    /// </summary>
    public ThroughModeErrorDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
    {
      m_nodeValue = string.Empty;

      // Create the keys for all the PageModels
      var portPageModelID     = new PageModelID(typeof(MacPort1PageModel),                        1);
      // All five keys pass the same second argument, 1, alongside the page model type.
      var port2PageModelID    = new PageModelID(typeof(MacPort2PageModel),                        1);
      var pcsPort1PageModelID = new PageModelID(typeof(PcsPort1PageModel),                        1);
      var pcsPort2PageModelID = new PageModelID(typeof(PcsPort2PageModel),                        1);
      var portPageModelID2    = new PageModelID(typeof(EthernetPortPageModel),                    1);

      // Explicit casts throw InvalidCastException if the provider returns a model of another type.
      m_macPort1PageModel = (MacPort1PageModel) PageModelProvider.GetPageModel(portPageModelID);
      m_macPort2PageModel = (MacPort2PageModel) PageModelProvider.GetPageModel(port2PageModelID);
      m_pcsPort1PageModel = (PcsPort1PageModel) PageModelProvider.GetPageModel(pcsPort1PageModelID);
      m_pcsPort2PageModel = (PcsPort2PageModel) PageModelProvider.GetPageModel(pcsPort2PageModelID);
      m_portPageModel     = (EthernetPortPageModel) PageModelProvider.GetPageModel(portPageModelID2);

      // Update all Page Models
      m_portPageModel.Update();
      // The counters read below are taken after these Update calls, so the calls have to stay
      // before the first DisplayState check.
      m_macPort1PageModel.Update();
      m_macPort2PageModel.Update();
      m_pcsPort1PageModel.Update();
      m_pcsPort2PageModel.Update();

      // The filter here is Unapplicable and Editable, not the Unsupported and Unapplicable pair
      // used for alarms. Both EObjectState values are cast to DisplayState, so the comparison is
      // by underlying number and relies on the two enums sharing numbering.
      if (m_pcsPort1PageModel.Symbol.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_pcsPort1PageModel.Symbol.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        // Unlike the alarm section, which clones once per port, a clone happens once per counter
        // that passes the filter. If all six counters on both ports pass, twelve clones are made,
        // each with its own port id, type and count.
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);

        // The port 1 title from the MAC port 1 model is run through GetValidValueFromMDF to
        // produce the errorPortId node.
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort1PageModel.StringLoader.Port1Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);

        // The same local is reused for the error type label, here built from the PCS model's
        // Symbol string.
        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_pcsPort1PageModel.StringLoader.Symbol);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        // The count is formatted by the inherited GetValidNumericValue. The state filter above is
        // what decides whether a count is written at all; the count itself is not checked for
        // zero.
        m_nodeValue = GetValidNumericValue(m_pcsPort1PageModel.Symbol.Count);

        // This is the third node of the cloned entry, so each entry ends up holding a port id, a
        // type and a count.
        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);

      }

      // FCS counts for port 1 follow the same clone, port id, type and count sequence, with the
      // label and count taken from the MAC port 1 model.
      if (m_macPort1PageModel.FCS.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_macPort1PageModel.FCS.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort1PageModel.StringLoader.Port1Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);
        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPort1PageModel.StringLoader.FCS);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_macPort1PageModel.FCS.Count);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);
      }

      // Jabber counts for port 1 use the same filter and sequence.
      if (m_macPort1PageModel.Jabber.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_macPort1PageModel.Jabber.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort1PageModel.StringLoader.Port1Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);

        // The label for the Jabber counter comes from the StringLoader's JabberGiant entry.
        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPort1PageModel.StringLoader.JabberGiant);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_macPort1PageModel.Jabber.Count);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);
      }

      // Runt counts for port 1, same filter and sequence.
      if (m_macPort1PageModel.Runt.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_macPort1PageModel.Runt.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort1PageModel.StringLoader.Port1Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);
        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPort1PageModel.StringLoader.Runt);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_macPort1PageModel.Runt.Count);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);
      }

      // Undersize counts for port 1, same filter and sequence.
      if (m_macPort1PageModel.Undersize.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_macPort1PageModel.Undersize.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort1PageModel.StringLoader.Port1Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);
        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPort1PageModel.StringLoader.Undersize);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_macPort1PageModel.Undersize.Count);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);
      }

      // Alignment counts close the port 1 checks. The six blocks run in a fixed order, so entries
      // for a port appear as symbol, FCS, jabber, runt, undersize, alignment, minus any that were
      // filtered out.
      if (m_macPort1PageModel.Alignment.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_macPort1PageModel.Alignment.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort1PageModel.StringLoader.Port1Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);
        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPort1PageModel.StringLoader.Alignment);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_macPort1PageModel.Alignment.Count);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);
      }
 
      // Second port Now
      if (m_pcsPort2PageModel.Symbol.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_pcsPort2PageModel.Symbol.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        // Port 2 repeats all six checks in the same order. Its port id comes from the MAC port 2
        // model's Port2Title, and each entry is still cloned separately.
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);

        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort2PageModel.StringLoader.Port2Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);

        // The symbol label for port 2 is taken from the PCS port 2 model's StringLoader.
        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType",m_pcsPort2PageModel.StringLoader.Symbol);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_pcsPort2PageModel.Symbol.Count);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);

      }

      // FCS counts for port 2, filtered on the same two states.
      if (m_macPort2PageModel.FCS.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_macPort2PageModel.FCS.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort2PageModel.StringLoader.Port2Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);

        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPort2PageModel.StringLoader.FCS);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_macPort2PageModel.FCS.Count);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);
      }

      // Jabber counts for port 2, labelled from JabberGiant as for port 1.
      if (m_macPort2PageModel.Jabber.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_macPort2PageModel.Jabber.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort2PageModel.StringLoader.Port2Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);

        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPort2PageModel.StringLoader.JabberGiant);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_macPort2PageModel.Jabber.Count);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);
      }

      // Runt counts for port 2, same filter and sequence.
      if (m_macPort2PageModel.Runt.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_macPort2PageModel.Runt.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort2PageModel.StringLoader.Port2Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);

        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPort2PageModel.StringLoader.Runt);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_macPort2PageModel.Runt.Count);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);
      }

      // Undersize counts for port 2, same filter and sequence.
      if (m_macPort2PageModel.Undersize.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_macPort2PageModel.Undersize.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort2PageModel.StringLoader.Port2Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);

        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPort2PageModel.StringLoader.Undersize);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_macPort2PageModel.Undersize.Count);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);
      }

      // Alignment counts for port 2 are the last counter checked before the group is removed.
      if (m_macPort2PageModel.Alignment.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateUnapplicable && m_macPort2PageModel.Alignment.DisplayState != (Ralsanex.Protocol.Services.UI.Controls.DisplayState)EObjectState.ObjectStateEditable)
      {
        TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
        var portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("errorPortId",m_macPort2PageModel.StringLoader.Port2Title);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("errorPortId", portId, false, true);

        portId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPort2PageModel.StringLoader.Alignment);

        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", portId, false, true);
        m_nodeValue = GetValidNumericValue(m_macPort2PageModel.Alignment.Count);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", m_nodeValue, false, true);
      }

      // Runs after all twelve checks, whether or not any counter passed the filter.
      TestSummaryHelper.GetInstance().RemoveGroup("portErrorType");

      //Link to param sets
      TestSummaryHelper.GetInstance().LinkResultsToParamGroup("errorPortId", m_macPort2PageModel.StringLoader.Port1Title, "portId", m_portPageModel.PortId.Items[0]);
      // This pairs the port 2 title with PortId.Items[1], after the port 1 title was paired with
      // Items[0] on the line above. PortId must therefore hold at least two items.
      TestSummaryHelper.GetInstance().LinkResultsToParamGroup("errorPortId", m_macPort2PageModel.StringLoader.Port2Title, "portId", m_portPageModel.PortId.Items[1]);
    }

    #endregion Constructors
  }
}
