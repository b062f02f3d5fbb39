/*
 * Contract for a presenter that fills an about page view with its content.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IAboutPagePresenter
    {
        void InitializeAboutPageViewContents();
    }
}
