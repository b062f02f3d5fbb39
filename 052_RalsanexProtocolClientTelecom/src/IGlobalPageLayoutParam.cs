/*
 * Layout parameters for the global page. They cover the Tx-side high- and low-order types,
 * SONET/SDH mode and DsnPdh mapping, along with the direction configuration, the scenario
 * manager's organization ID and whether the setup is dual-receive.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IGlobalPageLayoutParam : ILayoutParameterProvider
    {
        LoType LoTypeTx { get; }

        HoType HoTypeTx { get; }

        SonetSdhMode SonetSdhModeTx { get; }

        DsnPdhMapping DsnPdhMappingTx { get; }

        DirectionConfiguration DirectionConfiguration { get; }

        OrganizationID ScenarioManagerOrganizationID { get; }

        bool IsDualRx { get; }
    }
}
