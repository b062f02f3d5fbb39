/*
 * Write side of IDbOhSettings. Each Set method changes one field, while the two Configure methods
 * give the min and max of the transmit or receive timeslot valid range read through IDbOhSettings.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbOhSettingsProcessor : IDbObjectController, IDbObjectProcessor
    {

        void SetTxTimeslot(int timeslot);

        void ConfigureTxTimeslot(int min, int max);

        void SetRxTimeslot(int timeslot);

        void ConfigureRxTimeslot(int min, int max);

        void SetSdhDirection(Direction direction);

        void SetViewedByteDetailIndex(int index);
    }
}
