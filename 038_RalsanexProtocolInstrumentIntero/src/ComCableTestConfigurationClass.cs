namespace Ralsanex.Protocol.Instrument.Interop {
	/// <summary>
    ///  Encapsulates HST CableTest configuration object.
    /// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ICableTestConfigurationEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[System.Runtime.InteropServices.Guid("9AB9EE31-4D52-4BE5-9BCB-F2F3C3D60925")]
	[System.Runtime.InteropServices.ComImport]
	public class ComCableTestConfigurationClass : ICableTestConfiguration, Ralsanex.Protocol.Instrument.Interop.ComCableTestConfiguration, Ralsanex.Protocol.Instrument.Interop.ICableTestConfigurationEvents_Event, Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event {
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
		/// <summary>
		///  Gets an enumeration with all wiring standards supported by current connected product.
        /// </summary>
		/// <returns><see cref="Ralsanex.Protocol.Instrument.Interop.ComCableTestWiringStandardList"/>
		/// [out,retval] DSICableTestWiringStandardList** wiringStandardList : A collection of all supported wiring standards by the current product.</returns>
		[System.Runtime.InteropServices.DispId(50)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Interop.ComCableTestWiringStandardList GetAvailableWiringStandardList() ;
		/// <summary>
		///  <summary xml:lang="en"> Resets the CableTest configuration and
        /// restores the lower level C&amp;S TestConfig defaults/// </summary>
        /// </summary>
		[System.Runtime.InteropServices.DispId(52)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ResetConfiguration() ;
		[System.Runtime.InteropServices.DispId(53)]
		public virtual extern EWiringStandardsTypes WiringStandard { [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
	}
}
