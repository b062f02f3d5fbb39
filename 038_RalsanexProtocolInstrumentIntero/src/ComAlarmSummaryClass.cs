namespace Ralsanex.Protocol.Instrument.Interop {
	/// <summary>
    ///  Encapsulates an XTremeSummary.
    /// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IAlarmSummaryEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[System.Runtime.InteropServices.Guid("1B2EE9EA-C0D2-4EC7-94EC-43B645C64AED")]
	[System.Runtime.InteropServices.ComImport]
	public class ComAlarmSummaryClass : IAlarmSummary, Ralsanex.Protocol.Instrument.Interop.ComAlarmSummary, Ralsanex.Protocol.Instrument.Interop.IAlarmSummaryEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event {
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		///  Gets the state of this IBaseObject
        /// </summary>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.EObjectState"/>
		/// [out,retval]  Variant_bool* state</returns>
		[System.Runtime.InteropServices.DispId(1)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState() ;
		/// <summary>
		///  Gets the status of the memberId IBaseObject member
        /// </summary>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.EObjectState"/>
		/// [in]         BSTR memberId  The IBaseObject member id or alias for which to return the state.
		/// [out,retval] Variant_bool*  state           Pointer to an IBaseObject state offered to the API client.</returns>
		/// <param name="memberId">[in]         BSTR memberId  The IBaseObject member id or alias for which to return the state.  </param>
		[System.Runtime.InteropServices.DispId(2)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId) ;
		/// <summary>
		///  Gets the minimum value of the memberId IBaseObject member
        /// </summary>
		/// <returns><see cref="System.Object"/>
		/// [in]         BSTR     memberId  The IBaseObject member id or alias for which to return the lower limit.
		/// [out,retval] Variant* vMin</returns>
		/// <param name="memberId">[in]         BSTR     memberId  The IBaseObject member id or alias for which to return the lower limit.  </param>
		[System.Runtime.InteropServices.DispId(3)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId) ;
		/// <summary>
		///  Gets the maximum value of the memberId IBaseObject member
        /// </summary>
		/// <returns><see cref="System.Object"/>
		/// [in]         BSTR     memberId  The IBaseObject member id or alias for which to return the upper limit.
		/// [out,retval] Variant* vMax</returns>
		/// <param name="memberId">[in]         BSTR     memberId  The IBaseObject member id or alias for which to return the upper limit.  </param>
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId) ;
		/// <summary>
		///  Gets a list of memberId's supported.
        /// </summary>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.ComMemberList"/>
		/// [out,retval] IComMemberList pMemberList</returns>
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers() ;
		/// <summary>
		///  Returns a duplicate of this object.
        /// </summary>
		/// <returns><see cref="System.Object"/>
		/// [out,retval] LPDISPATCH* pClone</returns>
		[System.Runtime.InteropServices.DispId(6)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetClone() ;
		/// <summary>
		///  Gets the available alarm summary layers.
        /// </summary>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.ComAlarmSummaryLayerIdList"/>
		/// [out,retval] DSIAlarmSummaryLayerIdList* pLayerIdList : List of available alarm summary layers.</returns>
		[System.Runtime.InteropServices.DispId(25)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComAlarmSummaryLayerIdList GetAvailableAlarmSummaryLayers() ;
		/// <summary>
		///  Gets a DSIAlarmSummaryLayer member
        /// </summary>
		/// <param name="layerAlarmSummary">[in]          DSIAlarmSummaryLayer layerAlarmSummary	: Layer identifier.  </param>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.ComAlarmSummaryLayer"/>
		/// [out,retval]  DSIAlarmSummaryLayer** pAlarmSummaryLayer</returns>
		[System.Runtime.InteropServices.DispId(26)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComAlarmSummaryLayer GetAlarmSummaryLayer([System.Runtime.InteropServices.In] Ralsanex.Protocol.Instrument.Interop.EAlarmSummaryLayer layerAlarmSummary) ;
		/// <summary>
		///  Gets a DSIAlarmSummaryLayer member
        /// </summary>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.ComAlarm"/>
		/// [out,retval]  DSIAlarm** pAlarmSummaryLayer : Interface to an alarm.</returns>
		[System.Runtime.InteropServices.DispId(27)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComAlarm GetGlobalAlarm() ;
		/// <summary>
		///  Gets a DSIAlarmSummaryLayer member
        /// </summary>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.ComAlarm"/>
		/// [out,retval]  DSIAlarm** pAlarmSummaryLayer : Interface to an alarm.</returns>
		[System.Runtime.InteropServices.DispId(28)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComAlarm GetSdtAlarm() ;
		/// <summary>
		///  Gets a DSIAlarmSummaryLayer member
        /// </summary>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.ComAlarm"/>
		/// [out,retval]  DSIAlarm** pAlarmSummaryLayer : Interface to an alarm.</returns>
		[System.Runtime.InteropServices.DispId(29)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComAlarm GetLogFullAlarm() ;
		/// <summary>
		///  Gets a DSIAlarmSummaryLayer member
        /// </summary>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.ComAlarm"/>
		/// [out,retval]  DSIAlarm** pAlarmSummaryLayer : Interface to an alarm.</returns>
		[System.Runtime.InteropServices.DispId(30)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComAlarm GetLocAlarm() ;
		/// <summary>
		///  Get all available summary layer alarms.
        /// </summary>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.ComAlarmSummaryLayerList"/>
		/// [out,retval] IDSIAlarmSummaryLayerList** pAlarmSummaryLayerList : The list of all available layer alarm summaries.</returns>
		[System.Runtime.InteropServices.DispId(31)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComAlarmSummaryLayerList GetAlarmSummaryLayerList() ;
	}
}
