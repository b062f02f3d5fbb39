using System.Runtime.InteropServices;
namespace Ralsanex.Otdr.Module7000.Interop
{
  /// <summary>
  /// The sink advised on the module's _IModule7000Events2 connection point: each call is passed
  /// to the delegate of its event, when one is set; m_dwCookie is the cookie of its Advise.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _IModule7000Events2_SinkHelper : _IModule7000Events2
  {
    public _IModule7000Events2_DisconnectedFromModuleEventHandler m_DisconnectedFromModuleDelegate;
    public _IModule7000Events2_ConnectedToModuleEventHandler m_ConnectedToModuleDelegate;
    public _IModule7000Events2_ModuleChangedEventHandler m_ModuleChangedDelegate;
    public _IModule7000Events2_ModuleNotPresentEventHandler m_ModuleNotPresentDelegate;
    public _IModule7000Events2_ConnectingToModuleEventHandler m_ConnectingToModuleDelegate;
    public _IModule7000Events2_SourceModeStoppedEventHandler m_SourceModeStoppedDelegate;
    public _IModule7000Events2_VflStoppedEventHandler m_VflStoppedDelegate;
    public int m_dwCookie;

    public void DisconnectedFromModule()
    {
      if (m_DisconnectedFromModuleDelegate != null) m_DisconnectedFromModuleDelegate();
    }

    public void ConnectedToModule()
    {
      if (m_ConnectedToModuleDelegate != null) m_ConnectedToModuleDelegate();
    }

    public void ModuleChanged()
    {
      if (m_ModuleChangedDelegate != null) m_ModuleChangedDelegate();
    }

    public void ModuleNotPresent()
    {
      if (m_ModuleNotPresentDelegate != null) m_ModuleNotPresentDelegate();
    }

    public void ConnectingToModule()
    {
      if (m_ConnectingToModuleDelegate != null) m_ConnectingToModuleDelegate();
    }

    public void SourceModeStopped()
    {
      if (m_SourceModeStoppedDelegate != null) m_SourceModeStoppedDelegate();
    }

    public void VflStopped()
    {
      if (m_VflStoppedDelegate != null) m_VflStoppedDelegate();
    }

    internal _IModule7000Events2_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }
}
