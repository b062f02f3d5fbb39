/*
 * Model provider that hands out the instrument failure notifier as a read-only property.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IInstrumentFailureModelProvider

        : IModelProvider

    {

        IInstrumentFailureNotifier InstrumentFailureNotifier { get; }

    }

}
