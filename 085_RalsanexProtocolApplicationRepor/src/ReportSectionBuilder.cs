/*
 * Generic builder for report sections of one fixed type. Create runs the OnPreCreateView hook,
 * constructs TReportSection, lets OnInitializeView adjust it, calls CreateView with the stored
 * view ID and tag, and returns the section as the type the caller asks for. Subclasses extend it
 * through these two hooks and the WorkContext property.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Report
{
    public class ReportSectionBuilder<TReportSection> : IReportSectionBuilder
        where TReportSection : class, IReportSection, new()
    {
        private readonly IWorkContext m_workContext;
        private readonly ViewID m_viewID;
        private readonly object m_viewTag;

        /// <summary>
        /// With this overload the view tag stays null.
        /// </summary>
        public ReportSectionBuilder(IWorkContext workContext, ViewID viewID)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(viewID, "viewID");

            m_workContext = workContext;
            m_viewID = viewID;
        }

        /// <summary>
        /// Unlike the two-argument overload, this one rejects a null view tag.
        /// </summary>
        public ReportSectionBuilder(IWorkContext workContext, ViewID viewID, object viewTag)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(viewID, "viewID");
            Guard.ThrowIfParamNull(viewTag, "viewTag");

            m_workContext = workContext;
            m_viewID = viewID;
            m_viewTag = viewTag;
        }

        /// <summary>
        /// The hooks run in a fixed order: OnPreCreateView runs before construction, and
        /// OnInitializeView runs before CreateView, so initialization sees a section without a view
        /// yet. If TReportSection is not a T, an InvalidCastException is thrown only after the view
        /// has been created.
        /// </summary>
        public T Create<T>() where T : class, IReportSection
        {
            OnPreCreateView();

            TReportSection reportSection = new TReportSection();
            OnInitializeView(reportSection);
            reportSection.CreateView(ViewID, ViewTag);

            T instance = reportSection as T;

            if (instance == null)
            {
                string errorMessage = string.Format("Cannot cast from {0} to {1}", typeof(TReportSection).FullName, typeof(T).FullName);
                Guard.Throw(new System.InvalidCastException(errorMessage));
            }

            return instance;
        }

        public ViewID ViewID
        {
            get
            {
                return m_viewID;
            }
        }

        public object ViewTag
        {
            get
            {
                return m_viewTag;
            }
        }

        protected virtual void OnPreCreateView() { }

        protected virtual void OnInitializeView(TReportSection reportSection) { }

        protected IWorkContext WorkContext
        {
            get
            {
                return m_workContext;
            }
        }
    }
}
