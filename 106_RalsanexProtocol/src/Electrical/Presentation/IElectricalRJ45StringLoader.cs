/*
 * String loader for electrical RJ45 labels; cable mode text can come from either a crossover flag
 * or a cabling mode enum, and auto-detection text comes from an enabled flag.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Electrical.Presentation
{
    public interface IElectricalRJ45StringLoader : IStringLoader
    {
        string CableMode { get; }

        string Frequency { get; }

        string FrequencyMHz { get; }

        string Alarms { get; }

        string Seconds { get; }

        string GetCableModeTypeItem(bool isCrossoverMode);

        string GetCableModeTypeItem(EElectricalRj45CablingMode cablingMode);

        string GetAutoDetectionCableModeItem(bool isAutoDectectionEnabled);
    }
}
