/*
 * Wraps an existing port for selection lists by copying its data into a new object that adds a
 * checked flag and a linked route name and id. Each added property raises PropertyChanged on every
 * set, even when the value is unchanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ralsanex.CalvaVel.App.Models
{
    public class SelectableOpticalDevicePort : FmsOpticalDevicePort, INotifyPropertyChanged
    {
        private bool _checked;
        private string _linkedRoute;
        private int? _linkedRouteId;

        /// <summary>
        /// Checked starts false, and LinkedRoute and LinkedRouteId start null, until a caller sets
        /// them.
        /// </summary>
        public SelectableOpticalDevicePort(FmsOpticalDevicePort port)
        {
            Id = port.Id;
            PortNumber = port.PortNumber;
            DeviceId = port.DeviceId;
            DeviceName = port.DeviceName;
            LastTestResultSummary = port.LastTestResultSummary;
            Routes = port.Routes;
            IsEffective = port.IsEffective;
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                _checked = value;
                OnPropertyChanged(nameof(Checked));
            }
        }

        public string LinkedRoute
        {
            get => _linkedRoute;
            set
            {
                _linkedRoute = value;
                OnPropertyChanged(nameof(LinkedRoute));
            }
        }

        /// <summary>
        /// Nullable, so a port with no linked route holds null rather than a reserved id.
        /// </summary>
        public int? LinkedRouteId
        {
            get => _linkedRouteId;
            set 
            {
                _linkedRouteId = value;
                OnPropertyChanged(nameof(LinkedRouteId));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null check skips raising the event when nothing has subscribed yet.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
