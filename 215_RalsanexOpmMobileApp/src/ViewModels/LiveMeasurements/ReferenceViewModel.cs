/*
 * Keeps one reference item per downstream wavelength taken from PPM live measurement messages. It
 * lets the user type a new reference into a popup or ask the session's measurement service to take
 * one. Items update in place while the test configuration id stays the same, and the whole list is
 * rebuilt when the id changes. After an edit, the references of every item are sent together, and
 * live updates are ignored while a reference is being taken.
 */
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Ppm.LiveMeasurements.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class ReferenceViewModel : SessionViewModelBase
    {
        private readonly IReferenceFactory _referenceFactory;
        private readonly INavigator _navigator;
        /// <summary>
        /// Set only for the duration of TakeReference; live measurements that arrive during that
        /// time are dropped.
        /// </summary>
        private bool _isTakingReference;
        /// <summary>
        /// This holds the test configuration the items belong to. A measurement with a different id
        /// clears the list before adding new items.
        /// </summary>
        private Guid _currentTestConfigId;

        public ObservableCollection<ReferenceItemViewModel> ReferenceItems
        {
            get => Get<ObservableCollection<ReferenceItemViewModel>>();
            private set => Set(value);
        }

        public IAsyncCommand EditReferenceCommand { get; }
        public IAsyncCommand TakeReferenceCommand { get; }

        public ReferenceViewModel(
            ISessionManager manager,
            Easy.MessageHub.IMessageHub messageHub,
            IReferenceFactory referenceFactory,
            INavigator navigator) : base(manager, messageHub)
        {
            _referenceFactory = referenceFactory;
            _navigator = navigator;
            ReferenceItems = new ObservableCollection<ReferenceItemViewModel>();
            EditReferenceCommand = new AsyncCommand<ReferenceItemViewModel>(EditReferenceValue);
            TakeReferenceCommand = new AsyncCommand(TakeReference);
            Subscribe<PpmLiveMeasurementAvailable>(OnLiveMeasurement);
        }

        private async Task EditReferenceValue(ReferenceItemViewModel selectedReference)
        {
            // The popup result gives whether the value changed and the new value. When nothing
            // changed, neither the item nor the service is touched.
            var (isReferenceValueChanged, newReferenceValue) = await LaunchTextInputPopup(selectedReference);
            if (isReferenceValueChanged)
            {
                selectedReference.UpdateLabelReference(newReferenceValue);
                // Every item's reference is sent, not just the edited one, in ReferenceItems
                // order, with the edited item now marked Valid.
                await Session.MeasurementService.SetCurrentReference(
                    ReferenceItems.Select(referenceItem => referenceItem.CreateWavelengthMeasurement()).ToList()
                );
            }
        }

        private async Task<(bool, double)> LaunchTextInputPopup(ReferenceItemViewModel selectedReference)
        {
            var popup = _referenceFactory.CreateSetReferencePopup(selectedReference.Wavelength, selectedReference.LabelReferenceValue);

            await _navigator.PushPopupAsync(popup);
            // The popup's result comes in before the navigator removes it.
            var result = await popup.PageClosedTask;
            await _navigator.PopPopupAsync(popup);

            return result;
        }

        private void OnLiveMeasurement(PpmLiveMeasurementAvailable e)
        {
            if (!_isTakingReference)
            {
                // A message with no measurement or no layer results changes nothing.
                if (e.Measurement?.TestResult.LayerResults is {} layerResults)
                {
                    if (_currentTestConfigId != e.Measurement.TestConfigId)
                    {
                        ReferenceItems.Clear();
                        _currentTestConfigId = e.Measurement.TestConfigId;
                    }

                    foreach (var layerResult in layerResults)
                    {
                        // Only downstream channel results become reference items; a layer without
                        // one is skipped.
                        if (layerResult.DownstreamChannelResult is {} wavelengthResult)
                        {
                            // Items are matched by wavelength alone. If two layers carry 1310,
                            // both update one item, and it keeps the layer name it was created
                            // with.
                            var referenceItemViewModel = ReferenceItems.FirstOrDefault(referenceItem => referenceItem.Wavelength == wavelengthResult.Wavelength);
                            if (referenceItemViewModel != null)
                            {
                                referenceItemViewModel.Update(wavelengthResult);
                            }
                            else
                            {
                                ReferenceItems.Add(_referenceFactory.CreateReferenceItem(wavelengthResult, layerResult.Name));
                            }
                        }
                    }
                }
            }
        }

        private async Task TakeReference()
        {
            _isTakingReference = true;
            await Session.MeasurementService.TakeReference();
            _isTakingReference = false;
        }
    }
}
