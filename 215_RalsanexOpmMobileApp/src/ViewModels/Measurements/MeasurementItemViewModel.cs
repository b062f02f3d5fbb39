/*
 * Represents one measurement in a selectable list. IsSelected can be flipped by
 * ToggleSelectionCommand or set directly. NavigateToDetailsCommand asks the factory for a details
 * view model of the same measurement and pushes the details page with it.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.Selection;
using Ralsanex.Opm.MobileApp.Models.Measurements;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class MeasurementItemViewModel : MeasurementViewModel, ISelectableItem
    {
        private readonly IMeasurementViewModelFactory _measurementViewModelFactory;
        private readonly INavigator _navigator;

        #region Commands

        public IAsyncCommand NavigateToDetailsCommand { get; }
        public ICommand ToggleSelectionCommand { get; }

        #endregion

        public MeasurementItemViewModel(
            IMessageHub hub,
            Measurement measurement,
            IAppMeasurementService appMeasurementService,
            IMeasurementViewModelFactory measurementViewModelFactory, 
            INavigator navigator) : base(hub, measurement, appMeasurementService)
        {
            _measurementViewModelFactory = measurementViewModelFactory;
            _navigator = navigator;
            NavigateToDetailsCommand = new AsyncCommand(NavigateToDetails);
            ToggleSelectionCommand = new Command(ToggleSelection);
        }

        /// <summary>
        /// Selection state required by ISelectableItem; ToggleSelection reads the current value and
        /// writes its negation.
        /// </summary>
        public bool IsSelected
        {
            get => Get<bool>();
            set => Set(value);
        }

        private async System.Threading.Tasks.Task NavigateToDetails()
        {
            // A new details view model is created on each navigation, so it starts with a fresh
            // summary and fresh channel groups for this measurement.
            var measurementDetailsViewModel = _measurementViewModelFactory.CreateMeasurementDetailsViewModel(Measurement); 
            await _navigator.PushPageAsync<MeasurementDetailsPage, MeasurementDetailsViewModel>(measurementDetailsViewModel);
        }

        private void ToggleSelection()
        {
            IsSelected = !IsSelected;
        }
    }
}
