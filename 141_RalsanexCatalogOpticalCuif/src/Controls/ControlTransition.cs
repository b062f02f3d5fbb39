using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Views;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// A change of the control a view shows: the control that leaves, the one that comes in and the
    /// effect asked for.
    /// </summary>
    public class ControlTransition
    {
        internal ControlTransition(Control oldControl, Control newControl, Transition transition)
        {
            OldControl = oldControl;
            NewControl = newControl;
            Transition = transition;
        }

        public Control OldControl { get; private set; }

        public Control NewControl { get; private set; }

        public Transition Transition { get; private set; }
    }
}
