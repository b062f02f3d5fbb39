/*
 * Declares managed views of native COM types so .NET code can drive an open/save file dialog
 * object and two companion objects through COM interop. OpenSaveDlg___v3 is an imported interface
 * whose getters, setters and methods forward, slot by slot, to the native object. Settable
 * properties carry labels, filter, flags and sizes, while ShowMode, Canceled, XControls,
 * SelectedFiles and hWnd are read-only from managed code. PowerMessageClass and
 * TranslationItemClass are imported coclasses: constructing one creates the native object by its
 * CLSID, and their extern methods run on that object. No state is kept on the managed side, since
 * every value lives in the COM object.
 */
namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop {
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop;
    
    
    /// <summary>
    /// The Guid is the interface IID that the runtime asks for with QueryInterface when a COM
    /// object is cast to this type, and a mismatch makes the cast fail. Without an InterfaceType
    /// attribute the interface is treated as dual, so slots 0 to 6 belong to IUnknown and IDispatch
    /// and custom members start at slot 7. Declaration order is vtable order: inserting, removing
    /// or reordering any member, or adding a missing accessor, shifts every later call onto the
    /// wrong native function.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("669EABF9-DB26-4F6B-AB2D-00AFF307C225")]
    [TypeLibTypeAttribute(((short)(16)))]
    public interface OpenSaveDlg___v3 {
        
        /// <summary>
        /// A SpecialName method named _VtblGap reserves vtable slots and cannot be called; the
        /// first number is the starting slot and the second the count. Worked: 9 slots from 7 fill
        /// 7 to 15, so the ShowMode getter lands at slot 16, and the 51 accessors and methods from
        /// ShowMode through ShowSaveDlg fill slots 16 to 66, where the next gap begins.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void _VtblGap7_9();
        
        /// <summary>
        /// A get-only property takes one vtable slot. Each accessor repeats the property's DispId,
        /// so late-bound IDispatch calls and early-bound vtable calls reach the same native member.
        /// </summary>
        [DispIdAttribute(1745027148)]
        EOpenSaveDlgMode ShowMode {
            [DispIdAttribute(1745027148)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(1745027147)]
        bool Canceled {
            [DispIdAttribute(1745027147)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A property with both accessors takes two consecutive slots, getter first and then
        /// setter, which is why each read-write property counts twice in the slot arithmetic.
        /// </summary>
        [DispIdAttribute(1745027146)]
        bool DisableSmallIcons {
            [DispIdAttribute(1745027146)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027146)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// BStr marshaling copies the managed string into a newly allocated BSTR on set. On get it
        /// copies the returned BSTR into a managed string and frees it, so callers never handle
        /// BSTR memory themselves.
        /// </summary>
        [DispIdAttribute(1745027145)]
        string DialogTitleOpen {
            [DispIdAttribute(1745027145)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027145)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1745027144)]
        string DialogTitleSave {
            [DispIdAttribute(1745027144)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027144)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1745027143)]
        string LabelLookIn {
            [DispIdAttribute(1745027143)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027143)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1745027142)]
        string LabelFileName {
            [DispIdAttribute(1745027142)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027142)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1745027141)]
        string LabelFileType {
            [DispIdAttribute(1745027141)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027141)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Vtable calls bind by slot and late-bound calls by DispId, so the managed spelling of
        /// this name never reaches the native side. Renaming it here only changes managed callers.
        /// </summary>
        [DispIdAttribute(1745027140)]
        string LabeMultiSelect {
            [DispIdAttribute(1745027140)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027140)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1745027139)]
        string ButtonOpen {
            [DispIdAttribute(1745027139)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027139)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1745027138)]
        string ButtonSave {
            [DispIdAttribute(1745027138)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027138)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1745027137)]
        string ButtonCancel {
            [DispIdAttribute(1745027137)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027137)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper. The native
        /// object stays alive until that wrapper is released, either by the garbage collector or by
        /// an explicit Marshal.ReleaseComObject.
        /// </summary>
        [DispIdAttribute(1745027136)]
        XTranslationCollection XControls {
            [DispIdAttribute(1745027136)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(1745027135)]
        string DefExt {
            [DispIdAttribute(1745027135)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027135)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Plain int properties pass as 32-bit values with no conversion, so any range check
        /// happens inside the native object.
        /// </summary>
        [DispIdAttribute(1745027134)]
        int FilterIndex {
            [DispIdAttribute(1745027134)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027134)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1745027133)]
        string Filter {
            [DispIdAttribute(1745027133)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027133)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1745027132)]
        string FolderName {
            [DispIdAttribute(1745027132)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027132)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispIdAttribute(1745027131)]
        string FileName {
            [DispIdAttribute(1745027131)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027131)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1745027130)]
        bool MultiSelect {
            [DispIdAttribute(1745027130)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027130)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1745027129)]
        bool OverwritePrompt {
            [DispIdAttribute(1745027129)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027129)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1745027128)]
        bool AllowReadOnly {
            [DispIdAttribute(1745027128)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027128)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1745027127)]
        int MinPreviewHeight {
            [DispIdAttribute(1745027127)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027127)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1745027126)]
        int PreviewWidth {
            [DispIdAttribute(1745027126)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027126)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only and returned as an interface wrapper, like XControls. Its contents come
        /// entirely from the native object.
        /// </summary>
        [DispIdAttribute(1745027125)]
        FileNameCollection SelectedFiles {
            [DispIdAttribute(1745027125)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(1745027124)]
        bool FileNameClick {
            [DispIdAttribute(1745027124)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027124)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1745027123)]
        string FileNameText {
            [DispIdAttribute(1745027123)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027123)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Because PreserveSig is absent, the native method's HRESULT is hidden: a failing HRESULT
        /// is thrown as an exception, and the declared int is the method's out/retval value.
        /// </summary>
        [DispIdAttribute(1610809429)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetDlgOffsetY();
        
        /// <summary>
        /// Both window handles travel as 32-bit ints by reference, and In/Out lets the native side
        /// write values back into the caller's variables. Optional with a DefaultParameterValue of
        /// 0 records 0 as the metadata default. The bool result uses COM's default VARIANT_BOOL
        /// marshaling, where any nonzero value becomes true.
        /// </summary>
        [DispIdAttribute(1610809442)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ShowOpenDlg([In()] [Out()] [Optional()] [DefaultParameterValue(0)] ref int hWndOwner, [In()] [Out()] [Optional()] [DefaultParameterValue(0)] ref int hWndPreview);
        
        /// <summary>
        /// This is the last member before the next gap and takes slot 66. It takes only an owner
        /// handle, with the same by-reference In/Out and default-0 rules as ShowOpenDlg.
        /// </summary>
        [DispIdAttribute(1610809443)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ShowSaveDlg([In()] [Out()] [Optional()] [DefaultParameterValue(0)] ref int hWndOwner);
        
        /// <summary>
        /// Reserves 9 slots from 67, which puts the LabelSaveIn getter at slot 76 and its setter at
        /// 77, ending just before the gap at 78.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void _VtblGap67_9();
        
        [DispIdAttribute(1745027174)]
        string LabelSaveIn {
            [DispIdAttribute(1745027174)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispIdAttribute(1745027174)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Reserves slots 78 to 86, so MinDialogHeight takes 87 and 88 and MinDialogWidth takes 89
        /// and 90, matching the gap that starts at 91.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void _VtblGap78_9();
        
        /// <summary>
        /// DispIds need not follow declaration order: here 1745027178 comes before 1745027177. Only
        /// declaration order decides vtable slots, while DispIds decide late-bound lookup.
        /// </summary>
        [DispIdAttribute(1745027178)]
        int MinDialogHeight {
            [DispIdAttribute(1745027178)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027178)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1745027177)]
        int MinDialogWidth {
            [DispIdAttribute(1745027177)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027177)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Reserves slots 91 to 99, placing CreatePrompt at 100 and 101, EnableSmallIcons at 102
        /// and 103, and FileMustExist at 104 and 105.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void _VtblGap91_9();
        
        [DispIdAttribute(1745027181)]
        bool CreatePrompt {
            [DispIdAttribute(1745027181)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027181)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1745027180)]
        bool EnableSmallIcons {
            [DispIdAttribute(1745027180)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027180)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1745027179)]
        bool FileMustExist {
            [DispIdAttribute(1745027179)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1745027179)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Reserves slots 106 to 114, so the hWnd getter below sits at slot 115, the highest slot
        /// this interface uses.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void _VtblGap106_9();
        
        /// <summary>
        /// The handle is exposed as a 32-bit int and is read-only here. The native object alone
        /// decides its value.
        /// </summary>
        [DispIdAttribute(1745027182)]
        int hWnd {
            [DispIdAttribute(1745027182)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// A ComImport class with a Guid is a coclass whose Guid is the CLSID, so `new
    /// PowerMessageClass()` asks COM to create the native object and returns a wrapper for it. With
    /// ClassInterfaceType.None (0) no class interface is generated, and its members are reached
    /// through the interfaces it lists. Show is extern and InternalCall, so the runtime forwards it
    /// to the native object, and a failing HRESULT surfaces as an exception.
    /// </summary>
    [TypeLibTypeAttribute(((short)(2)))]
    [GuidAttribute("4D5D6AC7-FE25-43BD-BE35-379DE4C34F8D")]
    [ClassInterfaceAttribute(((short)(0)))]
    [ComImportAttribute()]
    public class PowerMessageClass : _PowerMessage, PowerMessage {
        
        // Methods
        [DispIdAttribute(1610809349)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Show();
    }

    /// <summary>
    /// Created the same way as PowerMessageClass, through its own CLSID. In Init, oOwner is passed
    /// by reference as an IDispatch pointer, so the object must be reachable through IDispatch.
    /// sKey goes in only, as a BSTR. sText and oFont are optional VARIANTs by reference; C# passes
    /// Type.Missing for an omitted optional object argument, which COM sees as a missing parameter.
    /// Because oOwner, sText and oFont are In/Out, the native side can replace the caller's values.
    /// </summary>
    [TypeLibTypeAttribute(((short)(2)))]
    [GuidAttribute("9E6D1D6D-F90B-4B6C-B106-4A1E952DC2D3")]
    [ClassInterfaceAttribute(((short)(0)))]
    [ComImportAttribute()]
    public class TranslationItemClass : _TranslationItem, TranslationItem {
        
        // Methods
        [DispIdAttribute(1610809351)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [Out()] [MarshalAs(UnmanagedType.IDispatch)] ref object oOwner, [In()] [MarshalAs(UnmanagedType.BStr)] string sKey, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object sText, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] [Optional()] ref object oFont);
    }
}
