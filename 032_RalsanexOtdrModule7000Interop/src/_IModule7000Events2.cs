/*
 * Declares a second COM dispatch interface for module connection and stop notifications. Its
 * dispatch IDs, 16 to 22, continue after those of the first events interface.
 */
using System;
using System.Runtime.InteropServices;
namespace Ralsanex.Otdr.Module7000.Interop
{
  [Guid("EF9E9A2B-B071-4A54-B42C-2BF534DA099C")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [TypeLibType(TypeLibTypeFlags.FDispatchable)]
  public interface _IModule7000Events2
  {
    [DispId(16)]
    void DisconnectedFromModule();

    [DispId(17)]
    void ConnectedToModule();

    [DispId(18)]
    void ModuleChanged();

    [DispId(19)]
    void ModuleNotPresent();

    [DispId(20)]
    void ConnectingToModule();

    [DispId(21)]
    void SourceModeStopped();

    [DispId(22)]
    void VflStopped();
  }
}
