/*
 * Packages a PPM measurement and its layer result view models as the model for the PPM PDF
 * template. GenerateHtml renders that template to an HTML string with this object as its model.
 */
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Measurements;
using System.Collections.Generic;
using Ralsanex.Opm.MobileApp.Views.Html;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class PpmMeasurementModulePdf : MeasurementModulePdf
    {
        public PpmMeasurement Measurement { get; }

        public IReadOnlyCollection<LayerResultViewModel> LayerResults { get; }

        public override string Name => Measurement.Name;

        /// <summary>
        /// The base receives the measurement's module.
        /// </summary>
        public PpmMeasurementModulePdf(PpmMeasurement measurement, IReadOnlyCollection<LayerResultViewModel> layerResults) : base(measurement.Module)
        {
            Measurement = measurement;
            LayerResults = layerResults;
        }

        public override string GenerateHtml()
        {
            return new PpmMeasurementPdf { Model = this }.GenerateString();
        }
    }
}
