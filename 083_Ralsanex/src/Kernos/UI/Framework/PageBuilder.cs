using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Builds a page of type TPage: creates it, gives it the work context, lets a derived builder
    /// set it up (OnInitializeView), then calls its OnCreateView.
    /// </summary>
    public class PageBuilder<TPage> : ViewBuilder where TPage : IPage, new()
    {
        private readonly IWorkContext m_workContext;

        public PageBuilder(IWorkContext workContext, ViewID ID)
            : this(workContext, ID, false, null)
        {
        }

        public PageBuilder(IWorkContext workContext, ViewID ID, bool keepAlive)
            : this(workContext, ID, keepAlive, null)
        {
        }

        public PageBuilder(IWorkContext workContext, ViewID ID, bool keepAlive, object viewTag)
            : base(ID, keepAlive, viewTag)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
        }

        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }

        private bool m_initializingView;

        /// <summary>
        /// A derived builder's set-up of the page. Called as the base's (NavigableZonePageBuilder.CreateView calls
        /// base.OnInitializeView), it runs the most derived builder's, once.
        /// </summary>
        protected virtual void OnInitializeView(TPage page)
        {
            if (m_initializingView)
                return;
            m_initializingView = true;
            try
            {
                OnInitializeView(page);
            }
            finally
            {
                m_initializingView = false;
            }
        }

        public override T CreateView<T>()
        {
            TPage page = new TPage();
            page.SetWorkContext(m_workContext);
            OnInitializeView(page);
            page.OnCreateView(ViewID, ViewTag);
            T view = page as T;
            if (view == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Cannot cast from {0} to {1}", typeof(TPage).FullName, typeof(T).FullName)));
            }
            return view;
        }
    }
}
