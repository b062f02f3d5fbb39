namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Receives the serialized copy of a database object that changed on the instrument.
    /// </summary>
    [ComImport, Guid("697542E1-717F-564B-9B6B-4FDF8DE74AB2")]
    public interface IComSerializedDbObjectReceiver
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnObjectChanged([In, MarshalAs(UnmanagedType.BStr)] string objectID, [In] byte[] pCopy, [In, MarshalAs(UnmanagedType.Interface)] ComSerializationConfiguration serializationConfiguration);
    }
}
