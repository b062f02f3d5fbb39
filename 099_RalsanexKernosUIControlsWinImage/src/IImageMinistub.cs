/*
 * Same loading contract as IImage, but LoadFromFile is bound to dispatch id 1 instead of 2.
 */
namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), Guid("9031FFA8-1813-43DD-90CF-40B53CB7CE2E")]
    public interface IImageMinistub
    {
        /// <summary>
        /// Late-bound callers reach LoadFromFile through this id, so it must match the COM object's
        /// table.
        /// </summary>
        [DispId(1)]
        void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        [DispId(3)]
        void LoadFromResource([In] int hModule, [In] int lResId, [In, ComAliasName("Ralsanex.Kernos.UI.Controls.Win.Imager.Interop.EResType")] EResType aType);
    }
}
