/*
 * Declares the same two identifiers as ILopTcmAlarmsModelProvider, here for the Lop Tcm errors
 * panel.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopTcmErrorsModelProvider: IModelProvider
    {
        IModelID LopTcmStatisticRxID { get; }

        IModelID SonetSdhSetupRxID { get; }
    }
}
