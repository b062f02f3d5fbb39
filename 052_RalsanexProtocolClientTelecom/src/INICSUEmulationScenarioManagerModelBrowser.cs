/*
 * Gives the scenario manager browser the DsnPdh browser plus the database object ID and processor
 * for the NICSU Ds1 loopback, so all three are reached through one object.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUEmulationScenarioManagerModelBrowser : ITelecomScenarioManagerBrowser, IModelBrowser
    {
        IDsnPdhModelBrowser DsnPdhModelBrowser { get; }

        IDbObjectID DbNICSUDs1LoopbackID { get; }

        IDbNICSUDs1LoopbackCtrl DbNICSUDs1LoopbackProcessor { get; }
    }
}
