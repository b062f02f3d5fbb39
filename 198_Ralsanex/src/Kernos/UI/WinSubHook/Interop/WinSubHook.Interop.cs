namespace Ralsanex.Kernos.UI.WinSubHook.Interop
{
    // The window subclassing and hook type library that the XAppCommonLib classes pass its types
    // from: the callback interfaces the owner of a subclass or hook implements, the message, hook
    // and window enums, and the Win32 structures a hook reads. Nothing in the tree calls a member,
    // names an enum value or reads a field of them, and their GUIDs are not in the tree.

    /// <summary>
    /// Owner of a window subclass (cSubclass.Subclass): gets Before and After for each message.
    /// </summary>
    public interface iSubclass
    {
    }

    /// <summary>
    /// Owner of a hook (cHook.Hook): gets Before and After for each hook call.
    /// </summary>
    public interface iHook
    {
    }

    public enum eMsg
    {
    }

    public enum eMsgWhen
    {
    }

    public enum eHookType
    {
    }

    public enum eHookCode
    {
    }

    public enum eClassStyle
    {
    }

    public enum eWindowClass
    {
    }

    public enum eWindowStyle
    {
    }

    public enum eWindowStyleEx
    {
    }

    public struct tCBT_CREATEWND
    {
    }

    public struct tCREATESTRUCT
    {
    }

    public struct tCWPRETSTRUCT
    {
    }

    public struct tDEBUGHOOKINFO
    {
    }

    public struct tEVENTMSG
    {
    }

    public struct tMSG
    {
    }

    public struct tMOUSEHOOKSTRUCT
    {
    }

    public struct tRECT
    {
    }
}
