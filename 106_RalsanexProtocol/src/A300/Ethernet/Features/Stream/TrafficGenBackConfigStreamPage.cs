using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.A300.Ethernet.Features.Stream.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream
{
  /// <summary>
  /// The frame analyzer's MAC/IP/UDP page of the background streams ("MACIPUDP" in the stream setup): it opens the
  /// stream IP configuration (IPConfigMultiStream) and the TOS/DS configuration (TosDsBackgroundConfig) in popups,
  /// as the BERT stream page opens its IP and TOS/DS pages. Both pages edit the selected stream of the shared
  /// multi-stream page model.
  /// </summary>
  [ToolboxItem(false)]
  public class TrafficGenBackConfigStreamPage : ProtocolPage
  {
    private IGlobalizationServices m_globalization;
    private A200CompUIButton m_btnIpConfig;
    private A200CompUIButton m_btnTosDs;

    public TrafficGenBackConfigStreamPage()
    {
      InitializeComponent();
    }

    protected override void RegisterControlsForAutomation()
    {
      RegisterControl(m_btnIpConfig);
      RegisterControl(m_btnTosDs);
      base.RegisterControlsForAutomation();
    }

    protected override void OnInitializeView()
    {
      m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
      base.OnInitializeView();
    }

    protected override void LoadStrings()
    {
      base.LoadStrings();
      m_btnIpConfig.Text = m_globalization.GetString(LanguageStream.ID, "Stream.TrafficGen.TrafficGenIP.Title");
      m_btnTosDs.Text = m_globalization.GetString(LanguageStream.ID, "Stream.TOSDSConfig");
    }

    private void m_btnIpConfig_Click(object sender, EventArgs e)
    {
      ShowPopup<IPConfigMultiStream>(m_btnIpConfig.Text, "Stream.TrafficGen.TrafficGenIP.Description", new Size(508, 397), 9000);
    }

    private void m_btnTosDs_Click(object sender, EventArgs e)
    {
      ShowTosDsPopup(m_btnTosDs.Text);
    }

    /// <summary>
    /// Opens the TOS/DS configuration of the selected stream (EtherSAM's page opens its own).
    /// </summary>
    protected virtual void ShowTosDsPopup(string title)
    {
      ShowPopup<TosDsBackgroundConfig>(title, "Stream.TrafficGen.TrafficGenTOS.Description", new Size(417, 320), 9100);
    }

    /// <summary>
    /// Shows a page of this page's model provider (instance 1) in a modal popup.
    /// </summary>
    protected void ShowPopup<TPage>(string title, string descriptionKey, Size size, int helpId) where TPage : ProtocolPage, new()
    {
      DeckWorkspaceBuilder deckBuilder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
      using (Popup popup = new Popup(WorkContext, deckBuilder))
      {
        ProtocolPageBuilder<TPage> pageBuilder = new ProtocolPageBuilder<TPage>(
            WorkContext, new ViewID(typeof(TPage), 1), true, PageModelProvider, popup.WorkspaceRoot.ZoneActivationManager, 1);
        popup.WorkspaceRoot.ViewRegistration.Add(pageBuilder, new ViewInfo(title, m_globalization.GetString(LanguageStream.ID, descriptionKey)));
        popup.Text = title;
        popup.Size = size;
        popup.HelpRegisteration(helpId);
        popup.StartPosition = FormStartPosition.CenterParent;
        popup.ShowDialog();
      }
    }

    private void InitializeComponent()
    {
      m_btnIpConfig = new A200CompUIButton();
      m_btnTosDs = new A200CompUIButton();
      SuspendLayout();
      m_btnIpConfig.Location = new Point(8, 16);
      m_btnIpConfig.Name = "m_btnIpConfig";
      m_btnIpConfig.Size = new Size(124, 32);
      m_btnIpConfig.TabIndex = 0;
      m_btnIpConfig.Click += m_btnIpConfig_Click;
      m_btnTosDs.Location = new Point(8, 64);
      m_btnTosDs.Name = "m_btnTosDs";
      m_btnTosDs.Size = new Size(124, 32);
      m_btnTosDs.TabIndex = 1;
      m_btnTosDs.Click += m_btnTosDs_Click;
      Controls.Add(m_btnIpConfig);
      Controls.Add(m_btnTosDs);
      Name = "TrafficGenBackConfigStreamPage";
      Size = new Size(630, 370);
      ResumeLayout(false);
    }
  }
}
