/*
 * Adds the DS1 and DS3 Rx statistic model IDs to the base statistic provider. The Rx setup
 * providers and the Tx setup providers both inherit from it.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhRxStatisticModelProvider : IDsnPdhStatisticModelProvider
    {
        #region Properties - Public
        
        IModelID Ds3StatisticRxID { get; }

        IModelID Ds1StatisticRxID { get; }
        
        #endregion
    }
}
