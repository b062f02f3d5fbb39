/*
 * Holds the geolocation shown on the map page, assigned after construction by whoever pushes the
 * page, such as IdentificationViewModel.
 */
using Easy.MessageHub;
using Ralsanex.Common.GeolocationUtil;
using Ralsanex.Common.Mobile.ViewModels;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class MeasurementLocalizationMapViewModel : ViewModelBase
    {
        public Geolocation Location
        {
            get => Get<Geolocation>();
            set => Set(value);
        }
        
        public MeasurementLocalizationMapViewModel(IMessageHub hub) : base(hub)
        {
        }
    }
}
