namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// A view of a view model (<see cref="ViewModel.View"/>); its owner window parents the dialogs
    /// the view model opens.
    /// </summary>
    public interface IView : System.IDisposable
    {
        IWindowView OwnerView { get; }
    }
}
