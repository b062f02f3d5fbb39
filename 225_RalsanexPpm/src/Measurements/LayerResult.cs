/*
 * Pairs a named layer's downstream and upstream channel results and converts them to and from a
 * JSON data model. Reading needs the MeasurementType, which ChannelResult.From takes to build each
 * IChannelResult. Writing needs no type, because each result produces its own data model.
 */
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Ppm.Measurements
{
    public class LayerResult
    {
        public LayerResult()
        {
        }

        public LayerResult(LayerResultJsonModel layerResult, MeasurementType measurementType)
        {
            Name = layerResult.Name;
            IsActive = layerResult.IsActive;
            // Both results go through ChannelResult.From with the same measurementType, so a
            // layer's two directions are built for one type.
            DownstreamChannelResult = ChannelResult.From(layerResult.DownstreamChannelResult, measurementType);
            UpstreamChannelResult = ChannelResult.From(layerResult.UpstreamChannelResult, measurementType);
        }

        public string Name { get; set; }
        public bool IsActive { get; set; }

        public IChannelResult DownstreamChannelResult { get; set; }
        public IChannelResult UpstreamChannelResult { get; set; }

        public LayerResultJsonModel ToDataModel()
        {
            // The null-conditional calls keep a missing result as null in the data model instead
            // of throwing.
            return new LayerResultJsonModel
            {
                Name = Name,
                IsActive = IsActive,
                DownstreamChannelResult = DownstreamChannelResult?.ToDataModel(),
                UpstreamChannelResult = UpstreamChannelResult?.ToDataModel()
            };
        }
    }

    public class LayerResultJsonModel
    {
        public string Name { get; set; }
        public bool IsActive { get; set; }

        public ChannelResultJsonModel DownstreamChannelResult { get; set; }
        public ChannelResultJsonModel UpstreamChannelResult { get; set; }
    }
}
