namespace Ralsanex.Oltsx.UI.WinForms
{
    using Ralsanex.Kernos.AppModel;

    /// <summary>
    /// The animations a host loads and frees ahead of time (StoryRepository).
    /// </summary>
    public interface IStoryRepository
    {
        void Initialize(IWindowView ownerView, IMessageDialogService msgDlgSvc, int[] allAnims, int[] initAnims);

        void QueryLoad(params int[] anims);

        void QueryClear(params int[] anims);
    }
}
