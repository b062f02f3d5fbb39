/*
 * Declares the factory for measurement screens: identification and default identifier view models,
 * list items, details, per-channel results with the layer's active flag, a PDF viewer for a file
 * path and name, and the PDF model of a measurement.
 */
using System.Collections.Generic;
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public interface IMeasurementViewModelFactory
    {
        IdentificationViewModel CreateIdentificationViewModel(Measurement measurement);
        
        DefaultIdentifiersViewModel CreateDefaultIdentifiersViewModel();
        
        MeasurementItemViewModel CreateMeasurementItemViewModel(Measurement measurement);
        MeasurementDetailsViewModel CreateMeasurementDetailsViewModel(Measurement measurement);
        ChannelResultViewModel CreateChannelResultViewModel(IChannelResult channelResult, bool layerIsActive);
        PdfWebViewerViewModel CreatePdfWebViewerViewModel(string filepath, string measurementName);

        /// <summary>
        /// Channel results come back as groups rather than as a flat list.
        /// </summary>
        IReadOnlyCollection<Group<ChannelResultViewModel>> CreateChannelGroups(Measurement measurement);

        MeasurementModulePdf CreateMeasurementModulePdf(Measurement measurement);
    }
}
