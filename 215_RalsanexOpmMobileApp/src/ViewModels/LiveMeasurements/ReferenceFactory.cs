/*
 * Creates a set-reference popup page prefilled with a wavelength and the current label text, and
 * creates one reference item view model per channel result.
 */
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Views;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class ReferenceFactory : IReferenceFactory
    {
        public SetReferencePopupPage CreateSetReferencePopup(int wavelength, string current)
        {
            return new SetReferencePopupPage { Wavelength = wavelength, Current = current };
        }

        public ReferenceItemViewModel CreateReferenceItem(IChannelResult channelResult, string layerName)
        {
            return new ReferenceItemViewModel(channelResult, layerName);
        }
    }
}
