/*
 * Packages an MPC measurement and its channel view models as the model for the MPC PDF template.
 * GenerateHtml renders that template to an HTML string with this object as its model. The base
 * receives the measurement's module.
 */
using Ralsanex.Mpc.Measurements;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Views.Html;
using System.Collections.Generic;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class MpcMeasurementModulePdf : MeasurementModulePdf
    {
        public MpcMeasurement Measurement { get; }

        public IReadOnlyList<MpcChannelResultViewModel> ChannelResults { get; }

        public MpcMeasurementModulePdf(MpcMeasurement measurement, IReadOnlyList<MpcChannelResultViewModel> channelResults) : base(measurement.Module)
        {
            Measurement = measurement;
            ChannelResults = channelResults;
        }

        public override string Name => Measurement.Name;

        public override string GenerateHtml()
        {
            return new MpcMeasurementPdf { Model = this }.GenerateString();
        }
    }
}
