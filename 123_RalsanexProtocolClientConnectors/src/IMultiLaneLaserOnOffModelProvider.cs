/*
 * Multi-lane laser on/off model: one Tx injection provider per optic lane, plus one all-lane laser
 * injection ID.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IMultiLaneLaserOnOffModelProvider : IModelProvider
    {
        List<IMultiLaneLaserOnOffOpticLaneTxProvider> OpticLanesTx { get; }
        IModelID TxOpticalAllLaneLaserInjectionID { get; }
    }
}
