/*
 * Internal dispatch interface for an indexed list of SingleEndedPmd objects, with its own
 * interface GUID and a dispatch numbering fixed by DispIds 1 to 10.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Pmd
{
    [ComVisible(true)]
    [Guid("8D9F27B6-4405-4d51-9C2E-AB7DD97B20AE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface ISingleEndedPmdCollectionCom
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.IDispatch)] SingleEndedPmd item);

        [DispId(3)]
        void Clear();

        [DispId(4)]
        bool Contains([MarshalAs(UnmanagedType.IDispatch)] SingleEndedPmd item);

        [DispId(5)]
        void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] SingleEndedPmd item);

        [DispId(6)]
        bool Remove([MarshalAs(UnmanagedType.IDispatch)] SingleEndedPmd item);

        [DispId(7)]
        void RemoveAt(int index);

        [DispId(8)]
        int IndexOf([MarshalAs(UnmanagedType.IDispatch)] SingleEndedPmd item);

        /// <summary>
        /// CopyTo takes a target array and a start index, and the array is marshaled in and out as
        /// a SAFEARRAY of dispatch pointers.
        /// </summary>
        [DispId(9)]
        void CopyTo(
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_DISPATCH), In, Out] SingleEndedPmd[] array, int index);

        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Clone();

        /// <summary>
        /// GetEnumerator has no DispId or marshaling attribute, which leaves its dispatch ID to
        /// interop.
        /// </summary>
        IEnumerator GetEnumerator();

        SingleEndedPmd this[int index]
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }
}
