using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A zone of a form that keypad navigation activates as a whole; its controls register their managers with it.
    /// </summary>
    public interface IActivableZone
    {
        void Activate(bool animate);

        void Deactivate();

        bool IsActivated { get; }

        bool CanBeActivated { get; }

        IZoneActivationManager ZoneActivationManager { get; set; }

        int ZonePriority { get; set; }

        bool ZoneNavigationEnabled { get; set; }

        bool IsNavigationEnabled { get; }

        void RegisterControlManager(Control control, INavigableControl controlManager);

        void UnregisterControlManager(Control control);

        Rectangle GetScreenNavigableArea();
    }
}
