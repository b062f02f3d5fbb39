using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Activates one zone of a form at a time.
    /// </summary>
    public interface IZoneActivationManager
    {
        void ActivateZone(IActivableZone zone);

        void RegisterZone(IActivableZone zone);

        void UnregisterZone(IActivableZone zone);

        void ActivateNextZone();

        void ActivateFirstZone();

        Form ParentForm { get; set; }

        bool Enabled { get; set; }
    }
}
