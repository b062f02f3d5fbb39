namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// Positions of the default layout's folders and tabs: the results folder first, then the interface and test
    /// application tabs, then the rest (the alarm indicator page).
    /// </summary>
    public enum TabFolderDesiredPosition
    {
        Primary,
        Applets,
        Others
    }
}
