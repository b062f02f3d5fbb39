/*
 * Passes an exception message between callers and the thread exception view. Message is not stored
 * here: getting and setting both go straight to the view. The constructor checks all three
 * arguments for null but keeps only the view and the TraceManager.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
    public class ThreadExceptionPresenter : IThreadExceptionPresenter
    {
        #region Fields

        private IThreadExceptionView view;
        private readonly TraceManager traceManager;

        #endregion

        #region Constructors

        [CLSCompliant(false)]
        public ThreadExceptionPresenter(IWorkContext workContext,
            IThreadExceptionView view,
            TraceManager traceManager)
        {
            if (workContext == null)
            {
                throw new ArgumentNullException("workContext");
            }

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (traceManager == null)
            {
                throw new ArgumentNullException("traceManager");
            }

            this.view = view;
            this.traceManager = traceManager;
        }

        #endregion

        #region Public properties

        public string Message
        {
            get
            {
                return view.Message;
            }
            set
            {
                view.Message = value;
            }
        }

        #endregion

    }
}
