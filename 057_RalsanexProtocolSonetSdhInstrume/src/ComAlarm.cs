namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("E6E75624-4756-4E07-9540-36A4DDCC2361")]
    public interface ComAlarm : IAlarm
    {
    }
}
