using System.Runtime.InteropServices;
namespace Ralsanex.Otdr.Module7000.Interop
{
  /// <summary>
  /// The managed face of the _IModule7000Events2 source interface, which
  /// _IModule7000Events2_EventProvider implements: one add and one remove method per event.
  /// </summary>
  [ComVisible(false)]
  [ComEventInterface(typeof(_IModule7000Events2), typeof(_IModule7000Events2_EventProvider))]
  public interface _IModule7000Events2_Event
  {
    void add_DisconnectedFromModule(_IModule7000Events2_DisconnectedFromModuleEventHandler handler);
    void remove_DisconnectedFromModule(_IModule7000Events2_DisconnectedFromModuleEventHandler handler);
    void add_ConnectedToModule(_IModule7000Events2_ConnectedToModuleEventHandler handler);
    void remove_ConnectedToModule(_IModule7000Events2_ConnectedToModuleEventHandler handler);
    void add_ModuleChanged(_IModule7000Events2_ModuleChangedEventHandler handler);
    void remove_ModuleChanged(_IModule7000Events2_ModuleChangedEventHandler handler);
    void add_ModuleNotPresent(_IModule7000Events2_ModuleNotPresentEventHandler handler);
    void remove_ModuleNotPresent(_IModule7000Events2_ModuleNotPresentEventHandler handler);
    void add_ConnectingToModule(_IModule7000Events2_ConnectingToModuleEventHandler handler);
    void remove_ConnectingToModule(_IModule7000Events2_ConnectingToModuleEventHandler handler);
    void add_SourceModeStopped(_IModule7000Events2_SourceModeStoppedEventHandler handler);
    void remove_SourceModeStopped(_IModule7000Events2_SourceModeStoppedEventHandler handler);
    void add_VflStopped(_IModule7000Events2_VflStoppedEventHandler handler);
    void remove_VflStopped(_IModule7000Events2_VflStoppedEventHandler handler);
  }
}
