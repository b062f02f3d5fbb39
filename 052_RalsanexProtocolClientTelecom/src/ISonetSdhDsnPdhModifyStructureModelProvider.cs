/*
 * Structure candidate model provider for a dual mapping of a SONET/SDH setup control and a DSN/PDH
 * setup control. It adds both capability sets and the layer and mapping globalization processor,
 * all as settable properties.
 */
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhDsnPdhModifyStructureModelProvider : IDualMappingStructureCandidateModelProvider<
                                                                   IDbSonetSdhSetupCtrl, IDbDsnPdhSetupCtrl>
    {
        ISonetSdhCapabilities SonetSdhCapabilities { set; get; }
        IDsnPdhCapabilities DsnPdhCapabilities { get; set; }
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; set; }
    }
}
