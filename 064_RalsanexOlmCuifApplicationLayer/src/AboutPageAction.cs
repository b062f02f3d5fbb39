using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Action called to show the about page.
    /// </summary>
    public class AboutPageAction : Action
    {
        private IWorkContext workContext;

        public AboutPageAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        /// <summary>
        /// The model is a shared instance. The presenter ties the model to the view; the view is
        /// disposed once the dialog closes, and it has no owner form.
        /// </summary>
        public override void Execute()
        {
            AboutModel aboutModel = AboutModel.GetInstance(this.workContext);
            AboutPageView view = new AboutPageView(true, workContext);
            AboutPagePresenter aboutPresenter = new AboutPagePresenter(view, aboutModel);
            view.StartPosition = FormStartPosition.CenterParent;
            view.ShowDialog();
            view.Dispose();
        }
    }
}
