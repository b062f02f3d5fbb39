namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the console.
    /// </summary>
    [ComImport, Guid("1C4EAD10-6CD2-558A-A4C6-1714BDD5C0DB")]
    public interface ComConsole : IComConsole
    {
    }
}
