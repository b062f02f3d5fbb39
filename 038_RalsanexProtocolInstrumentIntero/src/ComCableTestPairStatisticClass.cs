namespace Ralsanex.Protocol.Instrument.Interop {
	/// <summary>
    ///  Encapsulates HST Pair statistic object.
    /// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ICableTestPairStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[System.Runtime.InteropServices.Guid("A5D38F54-F071-43EF-A213-0E7B0D449C44")]
	[System.Runtime.InteropServices.ComImport]
	public class ComCableTestPairStatisticClass : ICableTestPairStatistic, Ralsanex.Protocol.Instrument.Interop.ComCableTestPairStatistic, Ralsanex.Protocol.Instrument.Interop.ICableTestPairStatisticEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event {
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
		///  Gets the state of the memberId IBaseObject member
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
		/// [out,retval] IDSIMemberList** pMemberList</returns>
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers() ;
		/// <summary>
		///  Returns a duplicate of this object.
        /// </summary>
		/// <returns><see cref="System.Object"/>
		/// [out,retval] LPDISPATCH* pClone : A pointer to an IDispatch interface of the cloned object.</returns>
		[System.Runtime.InteropServices.DispId(6)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetClone() ;
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern EWireMapResults WireMapValue { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern int PropagationDelay { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern ComLength Length { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(10)]
		public virtual extern ComLength DistanceToFault { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
