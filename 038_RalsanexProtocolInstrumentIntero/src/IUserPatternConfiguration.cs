/*
 * Declares a configuration object that stores integer user patterns addressed by index, derived
 * from IBaseConfiguration. The six object methods are redeclared at ids 1 to 6, and then a getter
 * and setter share the same index argument. There is no count member here, so the valid index
 * range is not visible from this interface.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The configuration of a base object
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "This code is generated")]
    [Guid("965465B0-B6AF-4292-8B0C-71CCF16864AB")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IUserPatternConfiguration : IBaseConfiguration
    {
        /// <summary>
        /// These are redeclared with new so the base slots precede GetUserPattern and
        /// SetUserPattern in the COM vtable.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Returns minimum and maximum values as boxed VARIANTs. Convert them according to the type
        /// of the member whose id is passed.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// Reads the int pattern at the given index. The declaration does not bound the index.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetUserPattern([In] int userPatternIndex);
        /// <summary>
        /// Writes one int pattern at an index. It is paired with GetUserPattern through the shared
        /// index argument, and no range is declared for either the index or the pattern value.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetUserPattern([In] int userPatternIndex, [In] int userPattern);
    }
}
