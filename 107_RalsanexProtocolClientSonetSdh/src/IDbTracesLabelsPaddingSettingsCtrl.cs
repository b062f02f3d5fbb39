/*
 * Controller paired with IDbTracesLabelsPaddingSettings; it sets the current T50Padding separately
 * for the 16-byte case and the 64-byte case.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbTracesLabelsPaddingSettingsCtrl : IDbObjectController, IDbObjectProcessor
    {
        void SetCurrentPaddingFor16Bytes(T50Padding t50Padding);
        void SetCurrentPaddingFor64Bytes(T50Padding t50Padding);
    }
}
