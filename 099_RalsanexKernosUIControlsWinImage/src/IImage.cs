/*
 * Dual COM interface that loads an image either from a file path, marshalled as a BSTR, or from a
 * resource id in a module handle.
 */
namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("57E76A5D-A468-4E90-88C6-4058AFDFB2EB"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface IImage
    {
        [DispId(2)]
        void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        [DispId(3)]
        void LoadFromResource([In] int hModule, [In] int lResId, [In, ComAliasName("Ralsanex.Kernos.UI.Controls.Win.Imager.Interop.EResType")] EResType aType);
    }
}
