namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>Source interface of every instrument object: the object sends its updated state as XML.</summary>
    [ComImport, Guid("2A5E0CFE-D161-4FF5-B538-08AA6CE82CC6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IBaseObjectEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NotifyUpdate([In, MarshalAs(UnmanagedType.BStr)] string updatedObjectXml);
    }
}
