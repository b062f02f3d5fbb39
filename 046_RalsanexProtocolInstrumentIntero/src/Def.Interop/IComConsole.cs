namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The instrument's debug console: the subscribed receiver gets the commands typed, and messages are written back.
    /// </summary>
    [ComImport, Guid("1C4EAD10-6CD2-558A-A4C6-1714BDD5C0DB")]
    public interface IComConsole
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SubscribeToConsole([In, MarshalAs(UnmanagedType.Interface)] IComConsoleCommandReceiver receiver);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnsubscribeFromConsole();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendConsoleMessage([In, MarshalAs(UnmanagedType.BStr)] string message, [In] bool endOfLine);
    }
}
