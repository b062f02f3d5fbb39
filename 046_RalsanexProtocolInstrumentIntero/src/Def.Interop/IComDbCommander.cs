namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sends a serialized command to the database object it names.
    /// </summary>
    [ComImport, Guid("5A30842B-0F9B-5875-AC5D-146835DB8F06")]
    public interface IComDbCommander
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendCommand([In, MarshalAs(UnmanagedType.BStr)] string commandName, [In] byte[] data, [In, MarshalAs(UnmanagedType.Interface)] ComSerializationConfiguration serializationConfiguration);
    }
}
