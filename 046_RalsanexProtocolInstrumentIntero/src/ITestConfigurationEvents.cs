/*
 * Declares the outgoing event interface a COM test configuration calls when its tree gains, loses
 * or changes a node, plus matching delegates for managed handlers. Because the interface is
 * IDispatch-only, the server fires each event by DispId, so the DispIds, not the method order,
 * must match the server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("052A0D14-568A-4312-B154-E7AE0C86277B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType((short) TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface ITestConfigurationEvents
	{
        [DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NodeAdded([MarshalAs(UnmanagedType.IDispatch), In] object updatedObject);

        [DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NodeRemoved([MarshalAs(UnmanagedType.IDispatch), In] object updatedObject);

        [DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NodeChanged([MarshalAs(UnmanagedType.IDispatch), In] object currentObject, [MarshalAs(UnmanagedType.IDispatch), In] object updatedObject);
	}

    /// <summary>
    /// ComVisible(false) keeps these delegates out of COM. Their signatures mirror the interface
    /// methods parameter for parameter, so a handler can be wired to each event.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITestConfigurationEvents_NodeAddedEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object updatedObject);

    [ComVisible(false)]
    public delegate void ITestConfigurationEvents_NodeRemovedEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object updatedObject);

    [ComVisible(false)]
    public delegate void ITestConfigurationEvents_NodeChangedEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object currentObject, [MarshalAs(UnmanagedType.IDispatch), In] object updatedObject);
}
