/*
 * Generic presenter for a byte button. SetDbDataInfo binds it to a byte database value, a default,
 * a keyboard type and a TByteEnum operation delegate.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhByteButtonViewItemPresenter<TByteEnum> : IViewItemPresenter
    {
        void SetDbDataInfo(IDbData<byte> dbData, byte defaultValue, OhByteType virtualKeyboardType, OhByteButtonOperationDelegate<TByteEnum> operationHandler);
    }
}
