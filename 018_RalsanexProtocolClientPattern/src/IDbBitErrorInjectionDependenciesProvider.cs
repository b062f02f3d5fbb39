/*
 * Gives a bit error injection controller the model IDs and operation objects for both
 * pattern-level injection and global injection.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDbBitErrorInjectionDependenciesProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        IModelID PatternInjectionID { get; }

        IDbPatternInjectionCtrl PatternInjectionOperation { get; }

        IModelID GlobalInjectionID { get; }

        Ralsanex.Protocol.Application.Core.IDbGlobalInjectionProcessor GlobalInjectionOperation { get; }
    }
}
