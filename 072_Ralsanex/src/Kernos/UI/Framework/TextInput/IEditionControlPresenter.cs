namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System.Windows.Forms;
    // An Interfaces for presenters of edition controls.
    // This is needed because the TextInuputManager class must know it's presenters
    // in order to be reusable and generic enough.
    public interface IEditionControlPresenter
    {
        string Text { get; set; }
    }
}
