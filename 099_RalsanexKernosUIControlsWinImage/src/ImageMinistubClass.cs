/*
 * Wrapper for the ministub COM object, mirroring ImageClass but bound to IImageMinistub and its
 * events. Calls are forwarded to COM through extern InternalCall methods, so there is no managed
 * logic here.
 */
namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden hides the class from type browsers, and unlike ImageClass it carries no FCanCreate
    /// flag.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden), ComSourceInterfaces("Ralsanex.Kernos.UI.Controls.Win.Imager.Interop._IImageMinistubEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("CCCAAAEB-11B8-4DF3-B897-121498CA8D5D")]
    public class ImageMinistubClass : IImageMinistub, Ralsanex.Kernos.UI.Controls.Win.Imager.Interop.ImageMinistub, _IImageMinistubEvents_Event
    {
        /// <summary>
        /// Dispatch id 1 matches IImageMinistub's LoadFromFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void LoadFromResource([In] int hModule, [In] int lResId, [In, ComAliasName("Ralsanex.Kernos.UI.Controls.Win.Imager.Interop.EResType")] EResType aType);
    }
}
