using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop;

namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
    /// <summary>
    /// The dialog's properties (titles, labels, buttons, folder, file name, filter and options), as the coclass exposes
    /// them through OpenSaveDlg___v1, whose DispIds they carry.
    /// </summary>
    public partial class OpenSaveDlgClass : OpenSaveDlg___v1
    {
        public virtual extern EOpenSaveDlgMode ShowMode { [DispId(1745027148), MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool Canceled { [DispId(1745027147), MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool DisableSmallIcons { [DispId(1745027146), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027146), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern string DialogTitleOpen { [DispId(1745027145), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027145), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string DialogTitleSave { [DispId(1745027144), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027144), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string LabelLookIn { [DispId(1745027143), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027143), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string LabelFileName { [DispId(1745027142), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027142), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string LabelFileType { [DispId(1745027141), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027141), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string LabeMultiSelect { [DispId(1745027140), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027140), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string ButtonOpen { [DispId(1745027139), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027139), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string ButtonSave { [DispId(1745027138), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027138), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string ButtonCancel { [DispId(1745027137), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027137), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern XTranslationCollection XControls { [DispId(1745027136), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern string DefExt { [DispId(1745027135), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027135), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern int FilterIndex { [DispId(1745027134), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027134), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern string Filter { [DispId(1745027133), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027133), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string FolderName { [DispId(1745027132), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027132), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string FileName { [DispId(1745027131), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027131), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern bool MultiSelect { [DispId(1745027130), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027130), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern bool OverwritePrompt { [DispId(1745027129), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027129), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern bool AllowReadOnly { [DispId(1745027128), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027128), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern int MinPreviewHeight { [DispId(1745027127), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027127), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern int PreviewWidth { [DispId(1745027126), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027126), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern FileNameCollection SelectedFiles { [DispId(1745027125), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern bool FileNameClick { [DispId(1745027124), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027124), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern string FileNameText { [DispId(1745027123), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027123), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern string LabelSaveIn { [DispId(1745027174), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027174), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern int MinDialogHeight { [DispId(1745027178), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027178), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern int MinDialogWidth { [DispId(1745027177), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027177), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern bool CreatePrompt { [DispId(1745027181), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027181), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern bool EnableSmallIcons { [DispId(1745027180), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027180), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern bool FileMustExist { [DispId(1745027179), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1745027179), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern int hWnd { [DispId(1745027182), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
