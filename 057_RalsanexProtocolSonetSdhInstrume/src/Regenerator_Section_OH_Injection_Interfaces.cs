/*
 * Declares the COM interop surface for reading and writing single Oh bytes of the regenerator
 * section, each chosen by an ERegeneratorSectionOhByte value, and for restoring their defaults. It
 * uses the same three parts as the other objects: a dual interface, an IDispatch-only twin and a
 * ComImport class whose extern InternalCall members forward each call to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Instrument.ObjectFramework;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionOhInjection

    [Guid("B5DF8E9F-BA1C-4ABE-9417-B4788B8EE7BA")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface  IRegeneratorSectionOhInjection
           : Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObject
    {

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionOhInjection Methods
        /// <summary>
        /// The value crosses as a 32-bit int, even though the members are named for bytes. The
        /// interface sets no range, so the values SetOhByte accepts are decided by the COM object.
        /// </summary>
        [DispId(25)]
        int GetOhByte(
                Ralsanex.Protocol.SonetSdh.Instrument8100.ERegeneratorSectionOhByte ohByte);


        [DispId(26)]
        void SetOhByte(
                Ralsanex.Protocol.SonetSdh.Instrument8100.ERegeneratorSectionOhByte ohByte,
                int ohByteValue);


        /// <summary>
        /// Unlike GetOhByte and SetOhByte, this method takes no ERegeneratorSectionOhByte selector.
        /// </summary>
        [DispId(27)]
        void RestoreDefaultOhBytes();
        #endregion
    }


    /// <summary>
    /// This is the IDispatch-only twin of the dual interface; the same three DispIds, 25 to 27,
    /// must stay aligned with it.
    /// </summary>
    [Guid("DA247DDA-F421-4413-9233-D8D9C7BD0222")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface  ComRegeneratorSectionOhInjection
           : Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObjectCom
    {

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionOhInjection Methods
        [DispId(25)]
        int GetOhByte(
                Ralsanex.Protocol.SonetSdh.Instrument8100.ERegeneratorSectionOhByte ohByte);


        [DispId(26)]
        void SetOhByte(
                Ralsanex.Protocol.SonetSdh.Instrument8100.ERegeneratorSectionOhByte ohByte,
                int ohByteValue);


        [DispId(27)]
        void RestoreDefaultOhBytes();
        #endregion
    }


    /// <summary>
    /// This ComImport wrapper's Guid repeats that of ComRegeneratorSectionOhInjection. Its event
    /// sources are the base object events and this object's own events.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhInjectionEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DA247DDA-F421-4413-9233-D8D9C7BD0222")]
    public class  ComRegeneratorSectionOhInjectionClass
           : IRegeneratorSectionOhInjection, ComRegeneratorSectionOhInjection, IBaseObjectEvents_Event, IRegeneratorSectionOhInjectionEvents_Event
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

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionOhInjection Methods
        /// <summary>
        /// The enum selector is passed by value as its underlying integer. The int result needs no
        /// marshalling attribute.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetOhByte(
                [In] ERegeneratorSectionOhByte ohByte);


        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOhByte(
                [In] ERegeneratorSectionOhByte ohByte,
                [In] int ohByteValue);


        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RestoreDefaultOhBytes();
        #endregion
    }
    #endregion
}
