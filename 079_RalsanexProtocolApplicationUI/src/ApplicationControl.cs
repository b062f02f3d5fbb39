/*
 * Base user control that links application controls into a tree, so one call on the root wraps a
 * whole view into view items or unwraps it again. Derived classes register child controls and
 * override the two hooks. Wrapping runs this control's own hook before its children. Unwrapping
 * runs the children before the own hook, so each level is torn down in the reverse of the order it
 * was built.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Control;

namespace Ralsanex.Protocol.Application.UI
{
    [CoverageExcludeAttribute()]
    public class ApplicationControl : Ralsanex.Kernos.Windows.Controls.XUserControl, IApplicationControl
    {

#region IApplicationUIControl Members

        public Control Control
        {
            get { return this; }

        }

#endregion

#region IApplicationViewContent Members

        public void WrapControlsInViewItems(IApplicationUIFactory factory)
        {
            OnWrapControlsInViewItems(factory);
            foreach (IApplicationControl appControl in m_listOfChildAppControls)
            {
                appControl.WrapControlsInViewItems(factory);
            }
        }

        public void UnwrapControlsFromViewItems()
        {
            foreach (IApplicationControl appControl in m_listOfChildAppControls)
            {
                appControl.UnwrapControlsFromViewItems();
            }
            OnUnwrapControlsFromViewItems();
        }

        /// <summary>
        /// Null is rejected by the guard. A control added twice stays in the list twice, so it is
        /// wrapped and unwrapped twice.
        /// </summary>
        protected void RegisterApplicationControl(IApplicationControl control)
        {
            Guard.ThrowIfParamNull(control, "control");
            m_listOfChildAppControls.Add(control);
        }

        protected virtual void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
        }

        protected virtual void OnUnwrapControlsFromViewItems()
        {
        }

#endregion
        readonly System.Collections.Generic.List<IApplicationControl> m_listOfChildAppControls = new System.Collections.Generic.List<IApplicationControl>();
    }
}
