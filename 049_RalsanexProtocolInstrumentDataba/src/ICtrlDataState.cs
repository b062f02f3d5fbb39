/*
 * Exposes a readable and writable DataState, which CtrlData implements explicitly over its stored
 * object.
 */
namespace Ralsanex.Protocol.Instrument.Database
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public interface ICtrlDataState
    {
        DataState State { get; set; }
    }
}
