/*
 * Holds the overall verdict and the per-layer results of a test, either built by the analyzer or
 * rebuilt from its JSON model, and can turn them back into that model.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Ppm.Measurements
{
    public class PpmTestResult : TestResult
    {
        public PpmTestResult(Verdict verdict, Collection<LayerResult> layerResults)
        {
            Verdict = verdict;
            LayerResults = layerResults;
        }

        /// <summary>
        /// A null layer list in the JSON model gives an empty collection. The measurement type is
        /// passed to each rebuilt LayerResult.
        /// </summary>
        public PpmTestResult(PpmTestResultJsonModel ppmTestResult, MeasurementType measurementType)
        {
            Verdict = ppmTestResult.Verdict;
            LayerResults = ppmTestResult.LayerResults != null
                ? new Collection<LayerResult>(ppmTestResult.LayerResults
                    .Select(layerResult => new LayerResult(layerResult, measurementType)).ToList())
                : new Collection<LayerResult>();
        }

        public override Verdict Verdict { get; }
        public Collection<LayerResult> LayerResults { get; }

        /// <summary>
        /// Builds a new layer collection by converting each layer result in order.
        /// </summary>
        public PpmTestResultJsonModel ToDataModel() =>
            new PpmTestResultJsonModel
                {Verdict = Verdict, LayerResults = new Collection<LayerResultJsonModel>(LayerResults
                    .Select(layerResult => layerResult.ToDataModel()).ToList())};
    }
}
