/*
 * Adds three settable properties to the dual-mapping structure candidate model: SONET/SDH
 * capabilities, DSn/PDH capabilities and a layer-and-mapping globalization processor. The FTB1 UI
 * installer registers it twice, under the left and right names.
 */
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{    
    internal sealed class SonetSdhDsnPdhModifyStructureModelProvider : 
        DualMappingStructureCandidateModel<IDbSonetSdhSetupCtrl, IDbDsnPdhSetupCtrl>, 
        ISonetSdhDsnPdhModifyStructureModelProvider
    {
        #region Properties

        /// <summary>
        /// Plain auto-properties with no checks; each stays null until assigned.
        /// </summary>
        public ISonetSdhCapabilities SonetSdhCapabilities
        {
            get;
            set;
        }

        public IDsnPdhCapabilities DsnPdhCapabilities
        {
            get;
            set;
        }

        public IDbDsnPdhLayerAndMappingGlobalizationProcessor
        LayerAndMappingGlobalizationProcessor
        {
            set;
            get;
        }

        #endregion
    }
}
