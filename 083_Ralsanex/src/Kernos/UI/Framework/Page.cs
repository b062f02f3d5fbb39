using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A view made as a user control. A page builder creates it, hands it the work context and
    /// then calls OnCreateView; the workspace shows, hides and destroys it.
    /// </summary>
    public class Page : UserControl, IPage
    {
        private IWorkContext m_workContext;
        private ViewID m_ID;
        private IViewInfo m_viewInfo;

        public Page()
        {
            SetStyle(ControlStyles.Selectable, false);
        }

        public virtual void OnCreateView(ViewID ID, object tag)
        {
            m_ID = ID;
            Tag = tag;
        }

        public virtual void DestroyView()
        {
            Dispose();
        }

        public virtual void ShowView(IViewInfo displayInfo)
        {
            m_viewInfo = displayInfo;
            Show();
        }

        public virtual void HideView()
        {
            Hide();
        }

        public Control GetControl()
        {
            return this;
        }

        /// <summary>
        /// Set only by the builder through IPage.SetWorkContext; reading it before then throws.
        /// </summary>
        public IWorkContext WorkContext
        {
            get
            {
                Guard.ThrowIfTrue(m_workContext == null,
                    new NullReferenceException("This page's work context is null! Was it created by a PageBuilder?"));
                return m_workContext;
            }
        }

        public ViewID ViewID
        {
            get { return m_ID; }
        }

        void IPage.SetWorkContext(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        object IView.Tag
        {
            get { return Tag; }
            set { Tag = value; }
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new PageAccessibilityObject(this, m_viewInfo);
        }
    }
}
