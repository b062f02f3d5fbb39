/*
 * Shows a save-and-load dialog modally. While the dialog is open, model connection calls are
 * forwarded to it if it implements the same controller interface. IsConnected records the last
 * connect or disconnect call whether or not a dialog was open to receive it.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Application.UI;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Ethernet.Framework {
  public sealed class SaveAndLoadButtonAction : Ralsanex.Kernos.Framework.Core.Action, IDbModelProcessorDependenciesController<IPageModelProvider> {
    private IDbModelProcessorDependenciesController<IPageModelProvider> m_dbModelProcessor;
    
    /// <summary>
    /// This must be set before Execute, which throws through Guard when it is null. Each Execute
    /// creates a new form.
    /// </summary>
    public Func<ApplicationWorkspaceForm> CreateSaveAndLoadPopup { private get; set; }
    public bool IsConnected { get; private set; }

    public override void Execute() {
      Guard.ThrowIfParamNull(CreateSaveAndLoadPopup, "CreateSaveAndLoadPopup");
      
      using (ApplicationWorkspaceForm dialog = CreateSaveAndLoadPopup()) {
        // The field becomes null when the form lacks the interface, and connect and disconnect
        // calls are then only recorded, not forwarded.
        m_dbModelProcessor = dialog as IDbModelProcessorDependenciesController<IPageModelProvider>;
        dialog.StartPosition = FormStartPosition.CenterParent;
        dialog.ShowDialog();
      }
      
      // The field is cleared after the using block disposes the form, so later connect or
      // disconnect calls never reach a closed dialog.
      m_dbModelProcessor = null;
    }

    public void ConnectModels(IPageModelProvider pageModelProvider) {
      Guard.ThrowIfParamNull(pageModelProvider, "pageModelProvider");
      if (m_dbModelProcessor != null) {
        m_dbModelProcessor.ConnectModels(pageModelProvider);
      }

      IsConnected = true;
    }

    public void DisconnectModels() {
      if (m_dbModelProcessor != null) {
        m_dbModelProcessor.DisconnectModels();
      }

      IsConnected = false;
    }
  }
}
