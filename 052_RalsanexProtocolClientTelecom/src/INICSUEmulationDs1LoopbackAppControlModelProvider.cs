/*
 * Model contract for the NICSU emulation DS1 loopback control. It exposes the loopback processor
 * with its model ID, plus the ID of the DsnPdh persistent settings model, which has no control
 * object here.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUEmulationDs1LoopbackAppControlModelProvider : IModelProvider
    {
        IModelID DbNICSUDs1LoopbackID { get; }

        IDbNICSUDs1LoopbackCtrl DbNICSUDs1LoopbackProcessor { get; }

        IModelID DsnPdhPersistentSettingsID { get; }
    }
}
