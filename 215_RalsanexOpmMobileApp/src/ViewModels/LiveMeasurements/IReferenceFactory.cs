/*
 * Declares building the set-reference popup from a wavelength and current text, and reference
 * items from a channel result and layer name.
 */
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Views;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public interface IReferenceFactory
    {
        SetReferencePopupPage CreateSetReferencePopup(int wavelength, string current);

        ReferenceItemViewModel CreateReferenceItem(IChannelResult channelResult, string layerName);
    }
}
