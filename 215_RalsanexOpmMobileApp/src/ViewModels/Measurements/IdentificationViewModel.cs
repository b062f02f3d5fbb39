/*
 * Backs the identification page for one measurement. Edits to the identifier fields and to the
 * name are written into the Measurement and saved through IAppMeasurementService straight away.
 * The date, GPS text, instrument serial, model and calibration date are read once in the
 * constructor from the measurement and its module, and are not refreshed afterwards. A command
 * opens the map page with the measurement's geolocation.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Models.Measurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class IdentificationViewModel : ViewModelBase
    {
        private readonly Measurement _measurement;
        private readonly IAppMeasurementService _appMeasurementService;
        private readonly INavigator _navigator;

        #region Properties

        public IdentifiersViewModel Identifiers
        {
            get => Get<IdentifiersViewModel>();
            set => Set(value);
        }

        public DateTime MeasurementDate { get; }
        /// <summary>
        /// Every assignment, including the one made by the constructor, copies the name into the
        /// measurement and saves it before storing the value with Set.
        /// </summary>
        public string MeasurementName
        {
            get => Get<string>();
            set
            {
                _measurement.Name = value;
                _appMeasurementService.Save(_measurement);
                Set(value);
            }
        }
        public string GpsCoordinates { get; }
        public string InstrumentSerialNumber { get; }
        public string InstrumentModel { get; }
        public DateTime? CalibrationDate { get; }
        #endregion

        #region Commands

        public ICommand NavigateToMapCommand { get; }

        #endregion

        public IdentificationViewModel(
            IMessageHub hub,
            Measurement measurement,
            IAppMeasurementService appMeasurementService,
            INavigator navigator) : base(hub)
        {
            // The service and the measurement are assigned before MeasurementName is set below,
            // because that setter uses both.
            _appMeasurementService = appMeasurementService;
            _measurement = measurement;
            _navigator = navigator;

            NavigateToMapCommand = new Command(NavigateToMap);

            Identifiers = new IdentifiersViewModel(hub, measurement.Identification);
            // Identifiers is built from the measurement's own Identification, and this handler
            // copies the edited values back on each change.
            Identifiers.PropertyChanged += OnIdentifiersPropertyChanged;

            MeasurementDate = _measurement.Timestamp.LocalDateTime;
            MeasurementName = _measurement.Name;
            // Each coordinate is formatted with six decimals in the current culture and the two
            // are joined by a semicolon. For example, 48.85 and 2.35 give "48.850000; 2.350000" in
            // a culture that uses a dot. A missing geolocation gives an empty string.
            GpsCoordinates = _measurement.Geolocation != null ? $"{_measurement.Geolocation.Latitude:F6}; {_measurement.Geolocation.Longitude:F6}" : string.Empty;
            InstrumentSerialNumber = _measurement.Module.Serial;
            InstrumentModel = _measurement.Module.Model;
            CalibrationDate = _measurement.Module.CalibrationDate?.LocalDateTime;
        }

        private void OnIdentifiersPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The guard skips the copy and the save when the measurement has no Identification or
            // Identifiers is not yet assigned.
            if (_measurement?.Identification != null && 
                Identifiers != null)
            {
                _measurement.Identification.Job = Identifiers.JobId;
                _measurement.Identification.Operator = Identifiers.Operator;
                _measurement.Identification.Customer = Identifiers.Customer;
                _measurement.Identification.Company = Identifiers.Company;
                _measurement.Identification.Location = Identifiers.Location;
                _measurement.Identification.Fiber = Identifiers.FiberId;
                _measurement.Identification.Connector = Identifiers.ConnectorId;
                _measurement.Identification.Comments = Identifiers.Comments;

                _appMeasurementService.Save(_measurement);
            }
        }

        private void NavigateToMap()
        {
            _navigator.PushPageAsync<MeasurementLocalizationMapPage, MeasurementLocalizationMapViewModel>(vm =>
            {
                // The map view model receives the measurement's geolocation as it is, which may be
                // null.
                vm.Location = _measurement.Geolocation;
            });
        }
    }
}
