/*
 * Declares the managed view of a COM open/save file dialog object. Its properties carry the
 * dialog's titles, labels, button captions, filter and file options. ShowOpenDlg and ShowSaveDlg
 * display the dialog. Read-only members such as ShowMode, Canceled, SelectedFiles and hWnd can
 * only be set by the COM object, not by managed code. The COM object implements every member, and
 * each DispId identifies the same member for late-bound IDispatch calls.
 */
using Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
  /// <summary>
  /// ComImport means the runtime supplies no implementation, so the Guid must match the interface
  /// identifier the COM object exposes. There is no InterfaceType attribute, so the interface is
  /// treated as dual and declaration order is vtable order. Inserting, removing or reordering any
  /// member shifts every later slot and makes calls reach the wrong native method. TypeLibType(16)
  /// is the TypeLibTypeFlags.FHidden flag.
  /// </summary>
  [ComImport]
  [TypeLibType(16)]
  [Guid("8B310EE0-E1E1-4AE7-88F6-924FF0B47797")]
  public interface OpenSaveDlg___v1
  {
    /// <summary>
    /// Getter-only, so managed code cannot choose the mode through this property; the value comes
    /// from the COM object.
    /// </summary>
    [DispId(1745027148)]
    EOpenSaveDlgMode ShowMode { [DispId(1745027148), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(1745027147)]
    bool Canceled { [DispId(1745027147), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Each accessor repeats the property's DispId; all of them must stay equal, or late-bound and
    /// early-bound calls disagree about which member is meant.
    /// </summary>
    [DispId(1745027146)]
    bool DisableSmallIcons { [DispId(1745027146), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027146), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// String properties are marshaled as BSTR in both directions. A null managed string crosses as
    /// a null BSTR, and a BSTR from the getter becomes a new managed string.
    /// </summary>
    [DispId(1745027145)]
    string DialogTitleOpen { [DispId(1745027145), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027145), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027144)]
    string DialogTitleSave { [DispId(1745027144), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027144), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027143)]
    string LabelLookIn { [DispId(1745027143), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027143), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027142)]
    string LabelFileName { [DispId(1745027142), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027142), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027141)]
    string LabelFileType { [DispId(1745027141), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027141), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027140)]
    string LabeMultiSelect { [DispId(1745027140), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027140), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027139)]
    string ButtonOpen { [DispId(1745027139), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027139), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027138)]
    string ButtonSave { [DispId(1745027138), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027138), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027137)]
    string ButtonCancel { [DispId(1745027137), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027137), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Returned as a COM interface pointer wrapped in a runtime callable wrapper. With only a
    /// getter declared, callers cannot assign a different collection object.
    /// </summary>
    [DispId(1745027136)]
    XTranslationCollection XControls { [DispId(1745027136), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1745027135)]
    string DefExt { [DispId(1745027135), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027135), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Plain int with no MarshalAs, passed by value as a 32-bit integer.
    /// </summary>
    [DispId(1745027134)]
    int FilterIndex { [DispId(1745027134), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027134), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(1745027133)]
    string Filter { [DispId(1745027133), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027133), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027132)]
    string FolderName { [DispId(1745027132), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027132), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027131)]
    string FileName { [DispId(1745027131), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027131), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(1745027130)]
    bool MultiSelect { [DispId(1745027130), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027130), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(1745027129)]
    bool OverwritePrompt { [DispId(1745027129), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027129), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(1745027128)]
    bool AllowReadOnly { [DispId(1745027128), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027128), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(1745027127)]
    int MinPreviewHeight { [DispId(1745027127), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027127), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(1745027126)]
    int PreviewWidth { [DispId(1745027126), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027126), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// Like XControls, this comes back as an interface wrapped for managed use, and only a getter
    /// exists.
    /// </summary>
    [DispId(1745027125)]
    FileNameCollection SelectedFiles { [DispId(1745027125), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(1745027124)]
    bool FileNameClick { [DispId(1745027124), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027124), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(1745027123)]
    string FileNameText { [DispId(1745027123), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027123), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Takes no arguments and returns the int the COM object computes; nothing is marshaled on the
    /// way in.
    /// </summary>
    [DispId(1610809429)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetDlgOffsetY();

    /// <summary>
    /// Both handles are ref int, so the native side gets pointers to the caller's variables and may
    /// write values back into them. Optional with DefaultParameterValue(0) lets a caller leave
    /// either argument out, and 0 is then sent. C# allows skipping ref at the call site for COM
    /// interfaces, so a local temporary is used.
    /// </summary>
    [DispId(1610809442)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool ShowOpenDlg([In, Out, Optional, DefaultParameterValue (0)] ref int hWndOwner, [In, Out, Optional, DefaultParameterValue (0)] ref int hWndPreview);

    /// <summary>
    /// Takes only the owner handle and has no preview handle. Its ref, Optional and default-0 rules
    /// are the same as ShowOpenDlg.
    /// </summary>
    [DispId(1610809443)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool ShowSaveDlg([In, Out, Optional, DefaultParameterValue (0)] ref int hWndOwner);

    /// <summary>
    /// LabelSaveIn and every member after it are declared after the three methods. That position is
    /// their vtable slot, so new members belong at the end and not beside similar properties above.
    /// </summary>
    [DispId(1745027174)]
    string LabelSaveIn { [DispId(1745027174), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027174), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// MinDialogHeight and MinDialogWidth are plain ints like the preview sizes, with no unit or
    /// range enforced on the managed side.
    /// </summary>
    [DispId(1745027178)]
    int MinDialogHeight { [DispId(1745027178), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027178), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(1745027177)]
    int MinDialogWidth { [DispId(1745027177), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027177), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(1745027181)]
    bool CreatePrompt { [DispId(1745027181), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027181), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(1745027180)]
    bool EnableSmallIcons { [DispId(1745027180), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027180), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(1745027179)]
    bool FileMustExist { [DispId(1745027179), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027179), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// Exposed as a 32-bit int with only a getter. Any window handle obtained here is whatever
    /// value the COM object reports.
    /// </summary>
    [DispId(1745027182)]
    int hWnd { [DispId(1745027182), MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
