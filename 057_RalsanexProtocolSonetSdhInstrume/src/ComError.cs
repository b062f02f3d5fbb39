namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("5C1B3E52-7D0A-4B8E-9C61-2F7B0E8D4A10"), CoClass(typeof(ComErrorClass))]
    public interface ComError : IError
    {
    }
}
