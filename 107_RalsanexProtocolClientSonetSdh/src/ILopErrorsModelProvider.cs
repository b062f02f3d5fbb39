/*
 * Declares the same two identifiers as ILopAlarmsModelProvider, for the Lop errors panel, so one
 * class can implement both.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopErrorsModelProvider: IModelProvider
    {
        IModelID LopStatisticRxID { get; }

        IModelID SonetSdhSetupRxID { get; }
    }
}
