/*
 * Internal dispatch interface over an indexed collection of SopResult objects, whose members are
 * called by DispIds 1 to 10, with each item passed or returned marshaled as IDispatch.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The fixed GUID keeps the interface identity the same from build to build.
    /// </summary>
    [ComVisible(true)]
    [Guid("E82E4BDD-3972-44ee-BA6D-B1603663D9A5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface ISopResultCollectionCom
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.IDispatch)] SopResult item);

        [DispId(3)]
        void Clear();

        [DispId(4)]
        bool Contains([MarshalAs(UnmanagedType.IDispatch)] SopResult item);

        [DispId(5)]
        void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] SopResult item);

        [DispId(6)]
        bool Remove([MarshalAs(UnmanagedType.IDispatch)] SopResult item);

        [DispId(7)]
        void RemoveAt(int index);

        [DispId(8)]
        int IndexOf([MarshalAs(UnmanagedType.IDispatch)] SopResult item);

        [DispId(9)]
        void CopyTo(
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_DISPATCH), In, Out] SopResult[] array, int index);

        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Clone();

        IEnumerator GetEnumerator();

        /// <summary>
        /// Only the indexer and GetEnumerator lack DispIds, and the indexer's get and set marshal
        /// SopResult as IDispatch.
        /// </summary>
        SopResult this[int index]
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }
}
