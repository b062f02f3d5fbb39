using System;

using Ralsanex.Cfw;
using Ralsanex.MiniToolbox.Views;

namespace Ralsanex.MiniToolbox.Presenter
{
    /// <summary>
    /// Presenter of the system info dialog: it follows which of the dialog's pages is shown.
    /// </summary>
    public class SystemInfoPresenter
    {
        private readonly SystemInfoDialog dialog;
        private readonly IContext context;
        private ISystemInfoView currentView;

        public SystemInfoPresenter(SystemInfoDialog dialog, IContext context)
        {
            this.dialog = dialog;
            this.context = context;
        }

        /// <summary>
        /// The page of the dialog shown last.
        /// </summary>
        public ISystemInfoView CurrentView
        {
            get { return this.currentView; }
        }

        public void ShowView(ISystemInfoView view)
        {
            this.currentView = view;
        }
    }
}
