/*
 * Declares a managed view of a COM interface for an open/save file dialog object so .NET code can
 * call it early-bound through the object's vtable. Apart from the ReservedSlot placeholders, the
 * members are property accessors and three named methods with no managed bodies. The runtime
 * forwards each call to the native entry at the position given by declaration order, so the member
 * order here is the contract with the native side. Strings travel as BSTRs, flags as VARIANT_BOOL,
 * numbers and the mode enum as 32-bit integers, and the two collection properties come back as COM
 * interface pointers wrapped by the runtime.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport together with the Guid makes the runtime use that GUID as the interface ID when a
    /// COM object is cast to this type, and a cast to an object that does not answer to it throws
    /// InvalidCastException. No InterfaceType attribute is given, so the default dual layout
    /// applies and the first seven vtable entries belong to IUnknown and IDispatch. That is why the
    /// first placeholder is numbered 7.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(16)))]
    [System.Runtime.InteropServices.GuidAttribute("2626C3FD-69AE-41CF-8680-4C48226E425F")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface OpenSaveDlg___v2 {
        
        // Unused vtable slots 7 to 15.
        void ReservedSlot7();
        /// <summary>
        /// The placeholders only hold positions. Removing, reordering or renaming one into a real
        /// member would shift every later accessor onto a different native entry. For example,
        /// dropping one would move the ShowMode getter from slot 16 to 15.
        /// </summary>
        void ReservedSlot8();
        void ReservedSlot9();
        void ReservedSlot10();
        void ReservedSlot11();
        void ReservedSlot12();
        void ReservedSlot13();
        void ReservedSlot14();
        void ReservedSlot15();
        
        /// <summary>
        /// This is the first real member and the getter takes slot 16. The native 32-bit value is
        /// cast straight to EOpenSaveDlgMode, so a number with no named enum member still comes
        /// through as that raw value.
        /// </summary>
        [DispId(1745027148)]
        EOpenSaveDlgMode ShowMode {
            [DispId(1745027148)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Getter-only at slot 17. The VARIANT_BOOL result becomes false for 0 and true for any
        /// other value.
        /// </summary>
        [DispId(1745027147)]
        bool Canceled {
            [DispId(1745027147)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
        }
        
        /// <summary>
        /// Each read-write property takes two consecutive slots in the order its accessors are
        /// written. Here get is 18 and set is 19, so swapping get and set in any property would
        /// misroute both calls.
        /// </summary>
        [DispId(1745027146)]
        bool DisableSmallIcons {
            [DispId(1745027146)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            // The setter marks its value In only, so nothing flows back. The marshaler sends true
            // as -1 and false as 0.
            [DispId(1745027146)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        /// <summary>
        /// The getter occupies slot 20 and the setter slot 21. On a set the marshaler allocates a
        /// BSTR copy of the string for the call. A null string is passed as a null BSTR. On a get,
        /// the returned BSTR is turned into a managed string and released by the marshaler.
        /// </summary>
        [DispId(1745027145)]
        string DialogTitleOpen {
            [DispId(1745027145)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027145)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027144)]
        string DialogTitleSave {
            [DispId(1745027144)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027144)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027143)]
        string LabelLookIn {
            [DispId(1745027143)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027143)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027142)]
        string LabelFileName {
            [DispId(1745027142)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027142)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027141)]
        string LabelFileType {
            [DispId(1745027141)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027141)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Calls through this interface bind by vtable position and DispId, not by the property's
        /// spelling.
        /// </summary>
        [DispId(1745027140)]
        string LabeMultiSelect {
            [DispId(1745027140)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027140)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027139)]
        string ButtonOpen {
            [DispId(1745027139)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027139)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027138)]
        string ButtonSave {
            [DispId(1745027138)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027138)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027137)]
        string ButtonCancel {
            [DispId(1745027137)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027137)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Getter-only at slot 38. The returned interface pointer is wrapped in a runtime callable
        /// wrapper and exposed as XTranslationCollection. Each read is a fresh call to the native
        /// getter.
        /// </summary>
        [DispId(1745027136)]
        XTranslationCollection XControls {
            [DispId(1745027136)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1745027135)]
        string DefExt {
            [DispId(1745027135)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027135)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Both accessors carry a plain 32-bit integer. Nothing in this declaration checks the
        /// range, so any int, including negatives, reaches the native setter unchanged.
        /// </summary>
        [DispId(1745027134)]
        int FilterIndex {
            [DispId(1745027134)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [DispId(1745027134)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
        
        [DispId(1745027133)]
        string Filter {
            [DispId(1745027133)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027133)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027132)]
        string FolderName {
            [DispId(1745027132)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027132)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027131)]
        string FileName {
            [DispId(1745027131)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027131)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027130)]
        bool MultiSelect {
            [DispId(1745027130)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [DispId(1745027130)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(1745027129)]
        bool OverwritePrompt {
            [DispId(1745027129)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [DispId(1745027129)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(1745027128)]
        bool AllowReadOnly {
            [DispId(1745027128)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [DispId(1745027128)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(1745027127)]
        int MinPreviewHeight {
            [DispId(1745027127)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [DispId(1745027127)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
        
        [DispId(1745027126)]
        int PreviewWidth {
            [DispId(1745027126)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [DispId(1745027126)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
        
        /// <summary>
        /// Getter-only at slot 59. Like XControls, the native pointer comes back wrapped as
        /// FileNameCollection.
        /// </summary>
        [DispId(1745027125)]
        FileNameCollection SelectedFiles {
            [DispId(1745027125)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1745027124)]
        bool FileNameClick {
            [DispId(1745027124)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [DispId(1745027124)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(1745027123)]
        string FileNameText {
            [DispId(1745027123)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027123)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is a plain method rather than an accessor, at slot 64. It has its own DispId and
        /// returns a 32-bit integer.
        /// </summary>
        [DispId(1610809429)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetDlgOffsetY();
        
        /// <summary>
        /// Slot 65. Because the interface is ComImport, C# lets callers omit the ref keyword and
        /// leave either argument out, in which case 0 is sent. Both arguments are In/Out, so any
        /// value the native side writes back lands in the caller's variable. When an argument was
        /// omitted, that value goes into a temporary instead. The VARIANT_BOOL result is converted
        /// as for Canceled.
        /// </summary>
        [DispId(1610809442)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ShowOpenDlg([In()] [Out()] [Optional()] [DefaultParameterValue(0)] ref int hWndOwner, [In()] [Out()] [Optional()] [DefaultParameterValue(0)] ref int hWndPreview);
        
        /// <summary>
        /// Slot 66. It takes only an owner argument, with the same ref, optional and default-0
        /// rules as ShowOpenDlg.
        /// </summary>
        [DispId(1610809443)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ShowSaveDlg([In()] [Out()] [Optional()] [DefaultParameterValue(0)] ref int hWndOwner);
        
        // Unused vtable slots 67 to 75.
        void ReservedSlot67();
        /// <summary>
        /// These follow ShowSaveDlg at slot 66 and fill 67 through 75, so the LabelSaveIn getter
        /// lands exactly on slot 76.
        /// </summary>
        void ReservedSlot68();
        void ReservedSlot69();
        void ReservedSlot70();
        void ReservedSlot71();
        void ReservedSlot72();
        void ReservedSlot73();
        void ReservedSlot74();
        void ReservedSlot75();
        
        /// <summary>
        /// The getter is slot 76 and the setter slot 77, with the same BSTR handling as the other
        /// text properties.
        /// </summary>
        [DispId(1745027174)]
        string LabelSaveIn {
            [DispId(1745027174)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027174)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        // Unused vtable slots 78 to 86.
        void ReservedSlot78();
        /// <summary>
        /// These fill slots 78 through 86, placing the MinDialogHeight getter at 87.
        /// </summary>
        void ReservedSlot79();
        void ReservedSlot80();
        void ReservedSlot81();
        void ReservedSlot82();
        void ReservedSlot83();
        void ReservedSlot84();
        void ReservedSlot85();
        void ReservedSlot86();
        
        /// <summary>
        /// The getter is slot 87 and the setter 88. MinDialogWidth follows at 89 and 90. Both pass
        /// plain 32-bit integers with no range check here.
        /// </summary>
        [DispId(1745027178)]
        int MinDialogHeight {
            [DispId(1745027178)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [DispId(1745027178)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
        
        [DispId(1745027177)]
        int MinDialogWidth {
            [DispId(1745027177)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [DispId(1745027177)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
        
        // Unused vtable slots 91 to 99.
        void ReservedSlot91();
        /// <summary>
        /// These fill slots 91 through 99, placing the CreatePrompt getter at 100.
        /// </summary>
        void ReservedSlot92();
        void ReservedSlot93();
        void ReservedSlot94();
        void ReservedSlot95();
        void ReservedSlot96();
        void ReservedSlot97();
        void ReservedSlot98();
        void ReservedSlot99();

        /// <summary>
        /// CreatePrompt takes slots 100 and 101, EnableSmallIcons 102 and 103, and FileMustExist
        /// 104 and 105.
        /// </summary>
        [DispId(1745027181)]
        bool CreatePrompt {
            [DispId(1745027181)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [DispId(1745027181)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        /// <summary>
        /// This is a separate native member from DisableSmallIcons, at slots 102 and 103 versus 18
        /// and 19, with its own DispId. This declaration does not tie the two values together.
        /// </summary>
        [DispId(1745027180)]
        bool EnableSmallIcons {
            [DispId(1745027180)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [DispId(1745027180)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        [DispId(1745027179)]
        bool FileMustExist {
            [DispId(1745027179)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [DispId(1745027179)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }
        
        // Unused vtable slots 106 to 114.
        void ReservedSlot106();
        /// <summary>
        /// These fill slots 106 through 114, so the hWnd getter lands at 115.
        /// </summary>
        void ReservedSlot107();
        void ReservedSlot108();
        void ReservedSlot109();
        void ReservedSlot110();
        void ReservedSlot111();
        void ReservedSlot112();
        void ReservedSlot113();
        void ReservedSlot114();
        
        /// <summary>
        /// Getter-only and the last entry, at slot 115, returned as a 32-bit integer. Any member
        /// added to match a newer native layout must be appended after it, so earlier slots keep
        /// their positions.
        /// </summary>
        [DispId(1745027182)]
        int hWnd {
            [DispId(1745027182)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }
    }
}
