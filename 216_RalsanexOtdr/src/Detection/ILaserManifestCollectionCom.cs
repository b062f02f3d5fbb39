/*
 * Declares a list-style collection of LaserManifest items as a dispatch-only COM interface with a
 * fixed GUID, so late-bound clients call its members through IDispatch by the listed DispIds.
 * Items cross the boundary as IDispatch pointers.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Detection
{
    [ComVisible(true)]
    [Guid("B252AF07-62A3-477d-92ED-9CC96B34B94C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ILaserManifestCollectionCom
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.IDispatch)] LaserManifest item);

        [DispId(3)]
        void Clear();

        [DispId(4)]
        bool Contains([MarshalAs(UnmanagedType.IDispatch)] LaserManifest item);

        [DispId(5)]
        void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] LaserManifest item);

        [DispId(6)]
        bool Remove([MarshalAs(UnmanagedType.IDispatch)] LaserManifest item);

        [DispId(7)]
        void RemoveAt(int index);

        [DispId(8)]
        int IndexOf([MarshalAs(UnmanagedType.IDispatch)] LaserManifest item);

        /// <summary>
        /// The array is marshaled in and out as a SAFEARRAY of VT_DISPATCH, so elements written
        /// into it return to the caller.
        /// </summary>
        [DispId(9)]
        void CopyTo(
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_DISPATCH), In, Out] LaserManifest[] array, int index);

        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Clone();

        /// <summary>
        /// Carries no DispId, so interop assigns its dispatch ID.
        /// </summary>
        IEnumerator GetEnumerator();

        LaserManifest this[int index]
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }
}
