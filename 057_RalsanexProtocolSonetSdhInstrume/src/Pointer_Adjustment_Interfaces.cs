/*
 * Declares the COM interop surface for reading pointer adjustment statistics on the receive side
 * and the current pointer value on the transmit side. Each side has three parts: a dual interface
 * callable through its vtable or through IDispatch, an IDispatch-only interface, and a ComImport
 * class. The class's extern InternalCall members have no managed body, so the runtime forwards
 * each call to the underlying COM object. Managed code casts a COM object to one of the interfaces
 * to read values. The DispId numbers must agree across all three parts so that late-bound and
 * early-bound callers reach the same member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Instrument.ObjectFramework;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    #region Ralsanex.Protocol.SonetSdh.Instrument8100.IPointerAdjustmentStatisticRx

    /// <summary>
    /// For a dual interface, declaration order fixes the vtable slots that follow those of the base
    /// interface. Reordering or inserting members here breaks early-bound callers even if every
    /// DispId is kept.
    /// </summary>
    [Guid("882FF718-BB29-43BF-9B14-65E972971ABF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface  IPointerAdjustmentStatisticRx
           : Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObject
    {

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IPointerAdjustmentStatisticRx Properties
        /// <summary>
        /// DispIds 1 to 5 belong to the base object members declared in the class below. This
        /// object's own members therefore start at 25 and run without gaps to 34.
        /// </summary>
        [DispId(25)]
        int CurrentPointerValue
        {
            get;
        }


        [DispId(26)]
        int CumulativePointerOffset
        {
            get;
        }


        /// <summary>
        /// The count properties are typed object rather than int, so each value arrives as a
        /// VARIANT and callers must convert it themselves. Each count is followed by a seconds
        /// property on the next DispId (27/28, 29/30, 31/32, 33/34), and those come back as plain
        /// int.
        /// </summary>
        [DispId(27)]
        object PointerIncrementCount
        {
            get;
        }


        [DispId(28)]
        int PointerIncrementSeconds
        {
            get;
        }


        [DispId(29)]
        object PointerDecrementCount
        {
            get;
        }


        [DispId(30)]
        int PointerDecrementSeconds
        {
            get;
        }


        [DispId(31)]
        object PointerWithNDFCount
        {
            get;
        }


        [DispId(32)]
        int PointerWithNDFSeconds
        {
            get;
        }


        [DispId(33)]
        object PointerWithNormalNDFCount
        {
            get;
        }


        [DispId(34)]
        int PointerWithNormalNDFSeconds
        {
            get;
        }
        #endregion
    }

    /// <summary>
    /// This is the IDispatch-only twin of the dual interface, built on the COM form of the base
    /// interface. It repeats every member with identical DispIds, because a late-bound call is
    /// resolved by DispId alone.
    /// </summary>
    [Guid("6321E13F-795A-4750-91E6-C680E0096415")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface  ComPointerAdjustmentStatisticRx
           : Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObjectCom
    {

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IPointerAdjustmentStatisticRx Properties
        [DispId(25)]
        int CurrentPointerValue
        {
            get;
        }


        [DispId(26)]
        int CumulativePointerOffset
        {
            get;
        }


        [DispId(27)]
        object PointerIncrementCount
        {
            get;
        }


        [DispId(28)]
        int PointerIncrementSeconds
        {
            get;
        }


        [DispId(29)]
        object PointerDecrementCount
        {
            get;
        }


        [DispId(30)]
        int PointerDecrementSeconds
        {
            get;
        }


        [DispId(31)]
        object PointerWithNDFCount
        {
            get;
        }


        [DispId(32)]
        int PointerWithNDFSeconds
        {
            get;
        }


        [DispId(33)]
        object PointerWithNormalNDFCount
        {
            get;
        }


        [DispId(34)]
        int PointerWithNormalNDFSeconds
        {
            get;
        }
        #endregion
    }


    /// <summary>
    /// ComSourceInterfaces takes event interface names separated by a null character and ended by a
    /// double null. The two names here are the base object events and this object's own events,
    /// which the two _Event interfaces expose as .NET events. The class Guid repeats the one given
    /// to ComPointerAdjustmentStatisticRx.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPointerAdjustmentStatisticRxEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6321E13F-795A-4750-91E6-C680E0096415")]
    public class  ComPointerAdjustmentStatisticRxClass
           : IPointerAdjustmentStatisticRx, ComPointerAdjustmentStatisticRx, IBaseObjectEvents_Event, IPointerAdjustmentStatisticRxEvents_Event
    {

        #region Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObject Methods
        /// <summary>
        /// extern combined with MethodImplOptions.InternalCall on a ComImport class leaves no
        /// managed body. The runtime routes the call to the COM object through the interface the
        /// caller used.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();


        /// <summary>
        /// memberId crosses as a BSTR. GetMemberState, GetMemberMinValue and GetMemberMaxValue all
        /// select a member by this string, and the min and max results come back as VARIANTs held
        /// in an object.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        /// <summary>
        /// The result is marshalled as a COM interface pointer and surfaces as a ComMemberList
        /// wrapper.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        #endregion

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IPointerAdjustmentStatisticRx Properties
        [DispId(25)]
        public virtual extern int CurrentPointerValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        [DispId(26)]
        public virtual extern int CumulativePointerOffset
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        /// <summary>
        /// UnmanagedType.Struct on the getter's return marks the object as a VARIANT, matching the
        /// object-typed count in both interfaces. The int seconds getters need no marshalling
        /// attribute.
        /// </summary>
        [DispId(27)]
        public virtual extern object PointerIncrementCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }


        [DispId(28)]
        public virtual extern int PointerIncrementSeconds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        [DispId(29)]
        public virtual extern object PointerDecrementCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }


        [DispId(30)]
        public virtual extern int PointerDecrementSeconds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        [DispId(31)]
        public virtual extern object PointerWithNDFCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }


        [DispId(32)]
        public virtual extern int PointerWithNDFSeconds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        [DispId(33)]
        public virtual extern object PointerWithNormalNDFCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }


        [DispId(34)]
        public virtual extern int PointerWithNormalNDFSeconds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        #endregion
    }
    #endregion

    #region Ralsanex.Protocol.SonetSdh.Instrument8100.IPointerAdjustmentStatisticTx

    /// <summary>
    /// This is the transmit-side counterpart, exposing only the current pointer value. It again
    /// sits at DispId 25, directly after the base members.
    /// </summary>
    [Guid("D367BCC2-93A6-4C2A-A595-BDB3CD480BFD")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface  IPointerAdjustmentStatisticTx
           : Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObject
    {

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IPointerAdjustmentStatisticTx Properties
        [DispId(25)]
        int CurrentPointerValue
        {
            get;
        }
        #endregion
    }

    [Guid("1FAD64EB-D86D-40FA-BD0A-752101D92138")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface  ComPointerAdjustmentStatisticTx
           : Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObjectCom
    {

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IPointerAdjustmentStatisticTx Properties
        [DispId(25)]
        int CurrentPointerValue
        {
            get;
        }
        #endregion
    }


    /// <summary>
    /// This follows the same pattern as the receive class; the different order of the attributes
    /// has no effect. Its Guid repeats that of ComPointerAdjustmentStatisticTx, and its second
    /// event source is the Tx events interface.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1FAD64EB-D86D-40FA-BD0A-752101D92138")]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPointerAdjustmentStatisticTxEvents\0\0")]
    public class  ComPointerAdjustmentStatisticTxClass
           : IPointerAdjustmentStatisticTx, ComPointerAdjustmentStatisticTx, IBaseObjectEvents_Event, IPointerAdjustmentStatisticTxEvents_Event
    {

        #region Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObject Methods
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();


        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        #endregion

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IPointerAdjustmentStatisticTx Properties
        /// <summary>
        /// The DispId here must stay 25 to match both Tx interfaces. The receive-side
        /// CurrentPointerValue shares that number only because each interface numbers its members
        /// separately.
        /// </summary>
        [DispId(25)]
        public virtual extern int CurrentPointerValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        #endregion
    }
    #endregion
}
