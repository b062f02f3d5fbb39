/*
 * Runtime-callable wrapper for the creatable image COM object. Its methods have no managed body:
 * InternalCall extern methods are forwarded by the runtime to the underlying COM object through
 * the dispatch ids shown. The object can also raise events described by _IImageEvents.
 */
namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces names the outgoing event interface; FCanCreate marks the class as
    /// creatable from the type library.
    /// </summary>
    [ComImport, Guid("9F8A574F-CD14-49E3-9816-26FD9EA1E76C"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("Ralsanex.Kernos.UI.Controls.Win.Imager.Interop._IImageEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ImageClass : IImage, Ralsanex.Kernos.UI.Controls.Win.Imager.Interop.Image, _IImageEvents_Event
    {
        /// <summary>
        /// Dispatch ids must match those declared on IImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void LoadFromResource([In] int hModule, [In] int lResId, [In, ComAliasName("Ralsanex.Kernos.UI.Controls.Win.Imager.Interop.EResType")] EResType aType);
    }
}
