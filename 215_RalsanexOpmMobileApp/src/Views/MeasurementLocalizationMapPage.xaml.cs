/*
 * Shows the view model's measurement location on a street map with one pin at that point. The map
 * is built each time the page appears and then replaces the page content.
 */
using System;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
using Xamarin.Forms.Maps;

namespace Ralsanex.Opm.MobileApp.Views
{
    public partial class MeasurementLocalizationMapPage
    {
        public MeasurementLocalizationMapPage(MeasurementLocalizationMapViewModel vm)
        {
            this.InitializeComponent();
            this.BindingContext = vm;
        }

        private void MapPage_OnAppearing(object sender, EventArgs e)
        {
            if (this.BindingContext is MeasurementLocalizationMapViewModel vm)
            {
                // The span is 0.0055 degrees of latitude and of longitude, centred on the
                // measurement position, which gives a close, street-level view.
                Map map = new Map(new MapSpan(new Position(vm.Location.Latitude, vm.Location.Longitude), 0.0055, 0.0055));
                map.Pins.Add(new Pin
                {
                    Label = string.Empty,
                    Type = PinType.Generic,
                    Position = new Position(vm.Location.Latitude, vm.Location.Longitude),
                });

                map.MapType = MapType.Street;
                map.IsShowingUser = true;
                map.VerticalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand;
                // Each appearance builds a fresh map, so any pan or zoom from an earlier visit is
                // dropped.
                this.Content = map;
            }
        }
    }
}
