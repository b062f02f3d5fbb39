/*
 * Framework action whose Execute simply asks KeyboardHelper to open the virtual keyboard, with no
 * checks of its own.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI.Action
{
  [System.CLSCompliant(false)]
  public class VirtualKeyboardAction : Kernos.Framework.Core.Action
  {
    private IWorkContext workContext;
    public VirtualKeyboardAction(IWorkContext workContext)
    {
      this.workContext = workContext;
    }

    public override void Execute()
    {
      KeyboardHelper.OpenVirtualKeyboard();
    }
  }
}
