namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The instrument's database objects in serialized form: read one or several, write one, and notification of their changes.
    /// </summary>
    [ComImport, Guid("1586CD80-CE48-575A-81D9-18FE68FE1368")]
    public interface IComSerializedDbObjectProvider
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SubscribeToObjectChanges([In, MarshalAs(UnmanagedType.Interface)] IComSerializedDbObjectReceiver receiver);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddObjectForNotification([In, MarshalAs(UnmanagedType.BStr)] string objectID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveObjectFromNotification([In, MarshalAs(UnmanagedType.BStr)] string objectID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        byte[] SerializeObject([In, MarshalAs(UnmanagedType.BStr)] string objectID, [In, MarshalAs(UnmanagedType.Interface)] ComSerializationConfiguration serializationConfiguration);
        [MethodImpl(MethodImplOptions.InternalCall)]
        byte[] SerializeObjects([In] string[] objectIDs, [In, MarshalAs(UnmanagedType.Interface)] ComSerializationConfiguration serializationConfiguration);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeSerializeObject([In, MarshalAs(UnmanagedType.BStr)] string objectID, [In] byte[] serializedObject, [In, MarshalAs(UnmanagedType.Interface)] ComSerializationConfiguration serializationConfiguration);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLoadingFromFileState([In] bool loadingFromFileState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendConfirmationTokenToTarget();
    }
}
