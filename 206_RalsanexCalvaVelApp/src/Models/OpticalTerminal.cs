/*
 * Holds a terminal's optical ports in one observable list that also carries the terminal's id,
 * name and collapsed flag, so a view can bind to the items and the header through one object.
 * IsCollapsed changes go out on the collection's own property-change event.
 */
using MvvmHelpers;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ralsanex.CalvaVel.App.Models
{
    public class OpticalTerminal : ObservableRangeCollection<FmsOpticalDevicePort>, INotifyPropertyChanged
    {
        private bool _isCollapsed;

        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsCollapsed
        {
            get => _isCollapsed;
            set
            {
                _isCollapsed = value;
                // Raised on every set, even when the value is unchanged.
                OnPropertyChanged(nameof(IsCollapsed));
            }
        }

        public OpticalTerminal(int id, string name, bool isCollapsed, ObservableRangeCollection<FmsOpticalDevicePort> ports) : base(ports)
        {
            Id = id;
            Name = name;
            IsCollapsed = isCollapsed;
        }

        /// <summary>
        /// Makes the collection's protected property-change event public, so binders get
        /// IsCollapsed changes along with the collection's own notifications.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add => base.PropertyChanged += value;
            remove => base.PropertyChanged -= value;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
