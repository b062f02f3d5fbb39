/*
 * Merges the alarm/error provider and the four Lop and Lop Tcm panel providers into one contract,
 * and adds a single identifier.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopAlarmsErrorsZoomInModelProvider : IAlarmErrorModelProvider, ILopAlarmsModelProvider, ILopErrorsModelProvider, ILopTcmAlarmsModelProvider, ILopTcmErrorsModelProvider, IModelProvider
    {
        /// <summary>
        /// The Tcm alarms and Tcm errors providers declare this same name and type, so one public
        /// implementing property satisfies all three.
        /// </summary>
        IModelID LopTcmStatisticRxID { get;}
    }
}
