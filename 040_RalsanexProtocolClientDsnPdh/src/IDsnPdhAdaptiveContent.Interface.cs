/*
 * Adaptive content carrying a Dsn/Pdh mapping, a position container, Feac and Fdl enable flags and
 * the caption processor. Every member is read-write, so all of them can change after creation.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhAdaptiveContent : IAdaptiveContent
    {
        DsnPdhMapping Mapping { get; set; }

        ITFDsnPdhPositionContainer DsnPdhPositionContainer { get; set; }

        bool IsFeacEnabled { get; set; }

        bool IsFdlEnabled { get; set; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; set; }
    }
}
