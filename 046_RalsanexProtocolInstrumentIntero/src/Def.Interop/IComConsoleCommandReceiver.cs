namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Receives each command typed on the instrument's console.
    /// </summary>
    [ComImport, Guid("44B3FC26-2E0F-5470-A60D-37E7FE3404C6")]
    public interface IComConsoleCommandReceiver
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnConsoleCmd([In, MarshalAs(UnmanagedType.BStr)] string command);
    }
}
