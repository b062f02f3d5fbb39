/*
 * Write-side controller for receive-side Ds1 loopcode settings; every read value except the
 * loopcode map gets a setter, and forced release is a method.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1LoopcodeInjectionRxCtrl : IDbObjectController, IDbObjectProcessor
    {
        LoopcodeType LoopcodeType { set; }

        bool LoopbackAutoConfigurationEnable { set; }

        LoopcodeId LoopcodeId { set; }

        LoopbackType LoopbackType { set; }
        bool LoopbackActive { set; }

        void ForcedLoopbackRelease();
    }
}
