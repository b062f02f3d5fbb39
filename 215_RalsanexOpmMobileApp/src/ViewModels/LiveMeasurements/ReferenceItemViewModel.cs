/*
 * Shows one wavelength's live power label and reference label. It keeps the raw reference value
 * and validity so that CreateWavelengthMeasurement can send them back to the measurement service.
 */
using Ralsanex.Common.Models;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class ReferenceItemViewModel : BindableObject
    {
        private double _referenceValue;
        private Validity _referenceValidity;

        public string LayerName { get; }
        /// <summary>
        /// Wavelength and LayerName are fixed at construction; only the labels and the reference
        /// change later.
        /// </summary>
        public int Wavelength { get; }

        public ReferenceItemViewModel(IChannelResult channelResult, string layerName)
        {
            Wavelength = channelResult.Wavelength;
            LayerName = layerName;
            Update(channelResult);
        }

        public string LabelValue
        {
            get => Get<string>();
            private set => Set(value);
        }

        public string LabelReferenceValue
        {
            get => Get<string>();
            private set => Set(value);
        }

        /// <summary>
        /// A value entered by hand is always marked Valid.
        /// </summary>
        public void UpdateLabelReference(double newValue) => SetReference(newValue, Validity.Valid);

        /// <summary>
        /// Each live update overwrites the reference with the device's value and validity, so a
        /// hand-entered value lasts only until the next update.
        /// </summary>
        public void Update(IChannelResult newChannelResult)
        {
            LabelValue = ChannelValueViewModel.GetLabelFromValue(newChannelResult.PowerValue, newChannelResult.PowerValidity);

            SetReference(newChannelResult.ReferenceValue, newChannelResult.ReferenceValidity);
        }

        private void SetReference(double newValue, Validity newValidity)
        {
            _referenceValue = newValue;
            _referenceValidity = newValidity;
            LabelReferenceValue = ChannelValueViewModel.GetLabelFromValue(_referenceValue, _referenceValidity);
        }

        /// <summary>
        /// The object is built from the stored raw value, not from the label text.
        /// </summary>
        public WavelengthMeasurement CreateWavelengthMeasurement()
        {
            return new WavelengthMeasurement
            {
                Wavelength = Wavelength,
                Value = _referenceValue,
                Validity = _referenceValidity
            };
        }
    }
}
