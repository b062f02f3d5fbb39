namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("5624786A-0CAB-4D1E-B804-4A091D9D7790")]
    public interface ComMemberList : IMemberList
    {
    }
}
