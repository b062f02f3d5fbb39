using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Views;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// Switches the control a view shows from the old one to the new one. The switch is made at once
    /// (the new control is shown in front, the old one hidden) and the completion callback runs
    /// before CreateTransition returns, whatever effect was asked for; a view counts as in
    /// transition only while its switch is being made.
    /// </summary>
    public static class ControlTransitionController
    {
        private static readonly HashSet<Control> owners = new HashSet<Control>();

        public static void CreateTransition(Control oldControl, Control newControl, Transition transition, Action<ControlTransition> onComplete, Control owner)
        {
            owners.Add(owner);
            try
            {
                if (newControl != null)
                {
                    newControl.Visible = true;
                    newControl.BringToFront();
                }
                if (oldControl != null && !ReferenceEquals(oldControl, newControl))
                {
                    oldControl.Visible = false;
                }
            }
            finally
            {
                owners.Remove(owner);
            }

            if (onComplete != null)
            {
                onComplete(new ControlTransition(oldControl, newControl, transition));
            }
        }

        public static bool IsInTransition(Control owner)
        {
            return owners.Contains(owner);
        }
    }
}
