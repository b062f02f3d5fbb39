/*
 * Internal dispatch interface for an indexed list of PmdAcquisitionData, where DispIds 1 to 10 fix
 * the dispatch numbering and every item parameter and result is marshaled as IDispatch.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Pmd
{
    [ComVisible(true)]
    [Guid("9154EF6E-4458-486e-B5A4-D0906FB3B361")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface IPmdAcquisitionDataCollectionCom
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.IDispatch)] PmdAcquisitionData item);

        [DispId(3)]
        void Clear();

        [DispId(4)]
        bool Contains([MarshalAs(UnmanagedType.IDispatch)] PmdAcquisitionData item);

        [DispId(5)]
        void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] PmdAcquisitionData item);

        [DispId(6)]
        bool Remove([MarshalAs(UnmanagedType.IDispatch)] PmdAcquisitionData item);

        [DispId(7)]
        void RemoveAt(int index);

        [DispId(8)]
        int IndexOf([MarshalAs(UnmanagedType.IDispatch)] PmdAcquisitionData item);

        [DispId(9)]
        void CopyTo(
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_DISPATCH), In, Out] PmdAcquisitionData[] array, int index);

        /// <summary>
        /// Clone returns object rather than a typed collection, and it is marshaled back as an
        /// IDispatch pointer.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Clone();

        IEnumerator GetEnumerator();

        /// <summary>
        /// The indexer marshals the values it returns and takes as IDispatch but carries no DispId,
        /// so interop numbers it.
        /// </summary>
        PmdAcquisitionData this[int index]
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }
}
