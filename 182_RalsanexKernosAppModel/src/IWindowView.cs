namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// A window that owns views and the dialogs they open (MessageDialogService casts it to a Form).
    /// </summary>
    public interface IWindowView
    {
    }
}
