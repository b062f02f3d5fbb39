/*
 * Builds the view models and PDF models for saved measurements, handing the shared message hub,
 * services and navigator to each. Every call creates a fresh object; nothing is cached. Item,
 * detail and layer view models receive the factory itself so they can build their nested view
 * models through it. Channel grouping and PDF models depend on the measurement's runtime type: PPM
 * measurements become one group per layer, MPC measurements a single group of channels, and any
 * other type throws.
 */
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Common.Mobile.Interactives.File;
using Ralsanex.Common.Mobile.Interactives.File.FileSharer;
using Ralsanex.Mpc.Measurements;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Models.Measurements;
using Ralsanex.Opm.MobileApp.Models.Measurements.Conversion;
using Ralsanex.Opm.MobileApp.Models.Settings;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.Views.Html;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Measurements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class MeasurementViewModelFactory : IMeasurementViewModelFactory
    {
        /// <summary>
        /// Held only to pass on to the view models built below; the factory has no other state.
        /// </summary>
        private readonly IMessageHub _messageHub;
        private readonly IAppMeasurementService _appMeasurementService;
        private readonly IAppSettingsService _appSettingsService;
        private readonly INavigator _navigator;
        private readonly IMeasurementToPdfConverter _measurementToPdfConverter;
        private readonly IMeasurementToJsonConverter _measurementToJsonConverter;
        private readonly IFileSharer _fileSharer;
        private readonly IFileManager _fileManager;

        public MeasurementViewModelFactory(
            IMessageHub messageHub,
            INavigator navigator,
            IAppMeasurementService appMeasurementService,
            IAppSettingsService appSettingsService,
            IMeasurementToPdfConverter measurementToPdfConverter,
            IMeasurementToJsonConverter measurementToJsonConverter,
            IFileSharer fileSharer,
            IFileManager fileManager)
        {
            _messageHub = messageHub;
            _appMeasurementService = appMeasurementService;
            _navigator = navigator;
            _appSettingsService = appSettingsService;
            _measurementToPdfConverter = measurementToPdfConverter;
            _measurementToJsonConverter = measurementToJsonConverter;
            _fileSharer = fileSharer;
            _fileManager = fileManager;
        }

        public IdentificationViewModel CreateIdentificationViewModel(Measurement measurement)
        {
            return new IdentificationViewModel(_messageHub, measurement, _appMeasurementService, _navigator);
        }

        public DefaultIdentifiersViewModel CreateDefaultIdentifiersViewModel()
        {
            return new DefaultIdentifiersViewModel(_messageHub, _appSettingsService);
        }

        public MeasurementItemViewModel CreateMeasurementItemViewModel(Measurement measurement)
        {
            return new MeasurementItemViewModel(_messageHub, measurement, _appMeasurementService, this, _navigator);
        }

        public MeasurementDetailsViewModel CreateMeasurementDetailsViewModel(Measurement measurement)
        {
            return new MeasurementDetailsViewModel(_messageHub, measurement, _appMeasurementService, _navigator, this, _measurementToPdfConverter, _measurementToJsonConverter, _fileSharer, _fileManager);
        }

        /// <summary>
        /// Always yields the PPM channel type. The layer's active flag becomes the channel's
        /// ShowAsActive.
        /// </summary>
        public ChannelResultViewModel CreateChannelResultViewModel(IChannelResult channelResult, bool layerIsActive)
        {
            return new PpmChannelResultViewModel(channelResult, layerIsActive);
        }

        public PdfWebViewerViewModel CreatePdfWebViewerViewModel(string filepath, string measurementName)
        {
            // Takes the path of an already generated PDF file; the viewer both shows and shares
            // that path.
            return new PdfWebViewerViewModel(_messageHub, filepath, measurementName, _fileSharer);
        }

        /// <summary>
        /// Checks PPM before MPC. A measurement of neither type raises a plain Exception with a
        /// fixed message.
        /// </summary>
        public MeasurementModulePdf CreateMeasurementModulePdf(Measurement measurement)
        {
            if (measurement is PpmMeasurement ppmMeasurement)
            {
                return new PpmMeasurementModulePdf(ppmMeasurement, BuildPpmLayerResultList(ppmMeasurement));
            }

            if (measurement is MpcMeasurement mpcMeasurement)
            {
                return new MpcMeasurementModulePdf(mpcMeasurement, CreateMpcChannelViewModelList(mpcMeasurement));
            }

            throw new Exception("The measurement type is invalid.");
        }

        /// <summary>
        /// Uses the same builders as the PDF model, so the screen and the PDF list the same
        /// channels for a measurement.
        /// </summary>
        public IReadOnlyCollection<Group<ChannelResultViewModel>> CreateChannelGroups(Measurement measurement)
        {
            if (measurement is PpmMeasurement ppmMeasurement)
            {
                return BuildPpmLayerResultList(ppmMeasurement);
            }

            if (measurement is MpcMeasurement mpcMeasurement)
            {
                return BuildMpcChannelGroupList(mpcMeasurement);
            }

            throw new Exception("The measurement type is invalid.");
        }

        /// <summary>
        /// A missing TestResult or LayerResults yields an empty list rather than null, so callers
        /// can enumerate without checks. Returning these as channel groups requires each layer
        /// result view model to be a Group of ChannelResultViewModel.
        /// </summary>
        private IReadOnlyCollection<LayerResultViewModel> BuildPpmLayerResultList(PpmMeasurement ppmMeasurement)
        {
            var layerResultsViewModel = ppmMeasurement.TestResult
                ?.LayerResults
                ?.Select(CreateLayerResultViewModel)
                .ToList();

            return layerResultsViewModel ?? new List<LayerResultViewModel>();
        }

        private LayerResultViewModel CreateLayerResultViewModel(LayerResult layerResult)
        {
            // Passes the factory so the layer view model can build its nested view models through
            // it.
            return new LayerResultViewModel(layerResult, this);
        }

        private IReadOnlyCollection<Group<ChannelResultViewModel>> BuildMpcChannelGroupList(MpcMeasurement mpcMeasurement)
        {
            // MPC measurements always give exactly one group, even when that group holds no
            // channels.
            return new List<Group<ChannelResultViewModel>> { CreateMpcChannelViewModelGroup(mpcMeasurement) };
        }

        private static Group<ChannelResultViewModel> CreateMpcChannelViewModelGroup(MpcMeasurement mpcMeasurement)
        {
            var channels = CreateMpcChannelViewModelList(mpcMeasurement);
            // The title is plural only above one channel. Duplex with both Tx and Rx gives
            // Results; a single channel or an empty list gives Result.
            return new Group<ChannelResultViewModel>(channels.Count > 1 ? AppResources.Results : AppResources.Result, channels);
        }

        /// <summary>
        /// Static because it needs none of the injected services. It also feeds the MPC PDF model
        /// directly.
        /// </summary>
        private static List<MpcChannelResultViewModel> CreateMpcChannelViewModelList(MpcMeasurement mpcMeasurement)
        {
            // Duplex tests list Tx before Rx and add each only when its result exists, so the list
            // holds zero, one or two entries.
            if (mpcMeasurement.TestConfig.IsDuplex)
            {
                var channels = new List<MpcChannelResultViewModel>();
                if (mpcMeasurement.TestResult?.TxChannelResult != null)
                {
                    channels.Add(new MpcChannelResultViewModel(mpcMeasurement.TestResult.TxChannelResult, AppResources.Tx));
                }

                if (mpcMeasurement.TestResult?.RxChannelResult != null)
                {
                    channels.Add(new MpcChannelResultViewModel(mpcMeasurement.TestResult.RxChannelResult, AppResources.Rx));
                }

                return channels;
            }

            // Non-duplex tests produce one unnamed entry from TxChannelResult, or none when
            // there is no TestResult.
            if (mpcMeasurement.TestResult == null)
            {
                return new List<MpcChannelResultViewModel>();
            }

            // With an empty name, the entry's description shows only the wavelength in
            // parentheses.
            return new List<MpcChannelResultViewModel>
            {
                new MpcChannelResultViewModel(mpcMeasurement.TestResult.TxChannelResult, string.Empty)
            };
        }
    }
}
