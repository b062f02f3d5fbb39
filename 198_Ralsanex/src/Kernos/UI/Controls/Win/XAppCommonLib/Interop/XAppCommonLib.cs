/*
 * Declares COM interop types through which managed code drives a native open/save dialog object
 * and the translation items that supply its fonts. Each class is marked ComImport and its members
 * are extern InternalCall, so creating one asks COM for the object registered under the class Guid
 * and every call is forwarded to that object. No managed code runs in these members. The interface
 * lists the dialog's properties and show methods in vtable order, with gap members holding the
 * places of slots it does not declare. The dialog class adds the show calls, the window subclass
 * and hook callbacks, and the font members, and warning 1591 (missing XML doc comment) is switched
 * off until the end of the file.
 */
#pragma warning disable 1591

namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop;
    using System.Runtime.InteropServices.ComTypes;
    using stdole;


    /// <summary>
    /// Coclass wrapper for a translation item. With ClassInterfaceType.None no class interface is
    /// generated, so COM clients reach the object only through the two interfaces it lists.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0A9847F2-A7A5-4188-9442-EA3844E06AC8")]
    public class ITranslationItemClass : _ITranslationItem, ITranslationItem
    {
        /// <summary>
        /// The DispId has to match the native type library for late-bound IDispatch calls to reach
        /// this member. Both strings are marshaled as BSTRs for the duration of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809348)]
        public virtual extern void FontChanged([In, MarshalAs(UnmanagedType.BStr)] string sKey, [In, MarshalAs(UnmanagedType.BStr)] string PropertyName);
        /// <summary>
        /// Written as a get_ method marked SpecialName because the accessor takes a key argument,
        /// which a C# property cannot take. The result comes back as a stdole IFont interface
        /// pointer chosen by sKey.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1745027074)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFont get_Font([In, MarshalAs(UnmanagedType.BStr)] string sKey);
    }

    /// <summary>
    /// Hidden dispatch interface for the dialog. Early-bound calls go by vtable slot, so the order
    /// of declarations here must match the native layout: moving, adding or removing a member
    /// shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("11B74098-8544-4253-9348-53A391CDB4FF")]
    public interface OpenSaveDlg___v0
    {
        /// <summary>
        /// Occupies vtable slots for members not declared here, so that ShowMode and everything
        /// after it lands on the slot the native object expects.
        /// </summary>
        [SpecialName()]
        void _VtblGap7_9();
        /// <summary>
        /// Declares only a getter, so the mode can be read but not set through this interface.
        /// </summary>
        [DispId(1745027148)]
        EOpenSaveDlgMode ShowMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027148)] get; }
        /// <summary>
        /// Read-only as well: there is no setter, so the value is whatever the native object
        /// reports.
        /// </summary>
        [DispId(1745027147)]
        bool Canceled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027147)] get; }
        /// <summary>
        /// Boolean properties here cross as COM VARIANT_BOOL under the default interface marshaling
        /// and are converted back to bool on get.
        /// </summary>
        [DispId(1745027146)]
        bool DisableSmallIcons { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027146)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027146)] [param: In] set; }
        /// <summary>
        /// This property, and the label and caption properties that follow, marshal as BSTR both
        /// ways. On get the marshaler builds a new managed string from the returned BSTR.
        /// </summary>
        [DispId(1745027145)]
        string DialogTitleOpen { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027145)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027145)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027144)]
        string DialogTitleSave { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027144)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027144)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027143)]
        string LabelLookIn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027143)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027143)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027142)]
        string LabelFileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027142)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027142)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027141)]
        string LabelFileType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027141)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027141)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027140)]
        string LabeMultiSelect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027140)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027140)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027139)]
        string ButtonOpen { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027139)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027139)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027138)]
        string ButtonSave { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027138)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027138)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027137)]
        string ButtonCancel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027137)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027137)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Returns the collection as a COM interface pointer. With no setter, callers can obtain
        /// the native collection but never assign one.
        /// </summary>
        [DispId(1745027136)]
        XTranslationCollection XControls { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027136)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1745027135)]
        string DefExt { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027135)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027135)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Passed as a plain 32-bit int with no managed range check; the interop layer hands any
        /// value straight to the native object.
        /// </summary>
        [DispId(1745027134)]
        int FilterIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027134)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027134)] [param: In] set; }
        /// <summary>
        /// The filter text crosses as one BSTR. Its format is not checked on the managed side.
        /// </summary>
        [DispId(1745027133)]
        string Filter { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027133)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027133)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027132)]
        string FolderName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027132)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027132)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027131)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027131)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027131)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1745027130)]
        bool MultiSelect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027130)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027130)] [param: In] set; }
        [DispId(1745027129)]
        bool OverwritePrompt { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027129)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027129)] [param: In] set; }
        [DispId(1745027128)]
        bool AllowReadOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027128)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027128)] [param: In] set; }
        /// <summary>
        /// Like PreviewWidth below, a plain int passed through without any managed validation.
        /// </summary>
        [DispId(1745027127)]
        int MinPreviewHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027127)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027127)] [param: In] set; }
        [DispId(1745027126)]
        int PreviewWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027126)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027126)] [param: In] set; }
        /// <summary>
        /// Read-only interface pointer to the selected file names, available only as a getter.
        /// </summary>
        [DispId(1745027125)]
        FileNameCollection SelectedFiles { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027125)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1745027124)]
        bool FileNameClick { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027124)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027124)] [param: In] set; }
        [DispId(1745027123)]
        string FileNameText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027123)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027123)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Returns an int produced entirely by the native dialog; this declaration adds nothing to
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809429)]
        int GetDlgOffsetY();
        /// <summary>
        /// Both handles are ref int marked In and Out, so the caller passes variables that the
        /// native call may overwrite. Optional with DefaultParameterValue(0) lets COM-aware callers
        /// omit them, in which case 0 is sent. The bool result is converted from the COM boolean
        /// the native method returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809442)]
        bool ShowOpenDlg([In, Out, Optional, DefaultParameterValue(0)] ref int hWndOwner, [In, Out, Optional, DefaultParameterValue(0)] ref int hWndPreview);
        /// <summary>
        /// Same handle convention as ShowOpenDlg, but only the owner handle is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809443)]
        bool ShowSaveDlg([In, Out, Optional, DefaultParameterValue(0)] ref int hWndOwner);
        /// <summary>
        /// Reserves the slots between ShowSaveDlg and LabelSaveIn so that LabelSaveIn keeps its
        /// native position.
        /// </summary>
        [SpecialName()]
        void _VtblGap67_9();
        [DispId(1745027174)]
        string LabelSaveIn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027174)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027174)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Gap keeping MinDialogHeight and MinDialogWidth on their expected slots.
        /// </summary>
        [SpecialName()]
        void _VtblGap78_9();
        [DispId(1745027178)]
        int MinDialogHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027178)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027178)] [param: In] set; }
        [DispId(1745027177)]
        int MinDialogWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027177)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027177)] [param: In] set; }
        /// <summary>
        /// Gap ahead of CreatePrompt, EnableSmallIcons and FileMustExist. As with the other gaps,
        /// removing it would shift those properties onto the wrong slots.
        /// </summary>
        [SpecialName()]
        void _VtblGap91_9();
        [DispId(1745027181)]
        bool CreatePrompt { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027181)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027181)] [param: In] set; }
        [DispId(1745027180)]
        bool EnableSmallIcons { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027180)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027180)] [param: In] set; }
        [DispId(1745027179)]
        bool FileMustExist { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027179)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027179)] [param: In] set; }
        /// <summary>
        /// Last gap, keeping hWnd on its native slot.
        /// </summary>
        [SpecialName()]
        void _VtblGap106_9();
        /// <summary>
        /// Read-only window handle, typed here as a 32-bit int.
        /// </summary>
        [DispId(1745027182)]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1745027182)] get; }
    }

    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop.__OpenSaveDlg\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1B93EF3E-72C9-4382-AC23-60BD26177D33")]
    public partial class OpenSaveDlgClass : _OpenSaveDlg, OpenSaveDlg, __OpenSaveDlg_Event, Ralsanex.Kernos.UI.WinSubHook.Interop.iSubclass, Ralsanex.Kernos.UI.WinSubHook.Interop.iHook, _ITranslationItem
    {
        /// <summary>
        /// Carries the same DispId as the interface member, so late-bound and early-bound calls
        /// reach the same native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809429)]
        public virtual extern int GetDlgOffsetY();
        /// <summary>
        /// When the call returns, the caller's handle variables hold whatever the native side wrote
        /// back, because both are passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809442)]
        public virtual extern bool ShowOpenDlg([In, Out, Optional, DefaultParameterValue(0)] ref int hWndOwner, [In, Out, Optional, DefaultParameterValue(0)] ref int hWndPreview);
        /// <summary>
        /// Only the owner handle is in/out here; the return value is the native result as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809443)]
        public virtual extern bool ShowSaveDlg([In, Out, Optional, DefaultParameterValue(0)] ref int hWndOwner);
        /// <summary>
        /// iSubclass overload, told apart from the hook overload by its eMsg parameter. Only
        /// lReturn is in/out, so this callback can replace the result but gets the handle, message
        /// and parameters by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void After([In, Out] ref int lReturn, [In] int hwnd, [In] Ralsanex.Kernos.UI.WinSubHook.Interop.eMsg uMsg, [In] int wParam, [In] int lParam);
        /// <summary>
        /// The iSubclass Before overload takes every argument by ref. The callback can therefore
        /// set bHandled and lReturn and can also rewrite the handle, message, wParam and lParam it
        /// was given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Before([In, Out] ref bool bHandled, [In, Out] ref int lReturn, [In, Out] ref int hwnd, [In, Out] ref Ralsanex.Kernos.UI.WinSubHook.Interop.eMsg uMsg, [In, Out] ref int wParam, [In, Out] ref int lParam);
        /// <summary>
        /// iHook overload with eHookCode in place of a window handle and message. As in the
        /// subclass version, only lReturn can be changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void After([In, Out] ref int lReturn, [In] Ralsanex.Kernos.UI.WinSubHook.Interop.eHookCode nCode, [In] int wParam, [In] int lParam);
        /// <summary>
        /// iHook Before overload. All arguments are in/out, so the callback can set bHandled and
        /// lReturn and can rewrite the hook code and both parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Before([In, Out] ref bool bHandled, [In, Out] ref int lReturn, [In, Out] ref Ralsanex.Kernos.UI.WinSubHook.Interop.eHookCode nCode, [In, Out] ref int wParam, [In, Out] ref int lParam);
        /// <summary>
        /// Same signature as on ITranslationItemClass, here implementing _ITranslationItem on the
        /// dialog object itself. No DispId attribute is given on this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FontChanged([In, MarshalAs(UnmanagedType.BStr)] string sKey, [In, MarshalAs(UnmanagedType.BStr)] string PropertyName);
        /// <summary>
        /// Key-based font accessor, declared as a SpecialName method for the same reason as on
        /// ITranslationItemClass: the getter needs an argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFont get_Font([In, MarshalAs(UnmanagedType.BStr)] string sKey);
    }
}

#pragma warning restore 1591
