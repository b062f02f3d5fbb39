/*
 * Lists ten injection states as values 0 to 9; Pending is 0, so a default-initialized state reads
 * as Pending.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public enum LoopcodeInjectionState
    {
        Pending = 0,
        InjectingLoopUp = 1,
        InjectingLoopDown = 2,
        ConfirmingLoopUp = 3,
        ConfirmingLoopDown = 4,
        FailingLoopUp = 5,
        FailingLoopDown = 6,
        Aborting = 7,
        SucceedingLoopUp = 8,
        SucceedingLoopDown = 9,
    }
}
