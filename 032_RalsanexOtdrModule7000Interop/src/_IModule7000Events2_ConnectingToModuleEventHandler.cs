/*
 * Parameterless handler for the ConnectingToModule notification, hidden from COM by
 * ComVisible(false).
 */
using System.Runtime.InteropServices;
namespace Ralsanex.Otdr.Module7000.Interop
{
  [ComVisible(false)]
  public delegate void _IModule7000Events2_ConnectingToModuleEventHandler();
}
