/*
 * Builds a report workspace of type TReportWorkspace. Create constructs it, calls CreateView with
 * the stored view ID and optional tag, and returns it as the requested section type; unlike
 * ReportSectionBuilder, it offers no hooks.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Report
{
    internal sealed class ReportWorkspaceBuilder<TReportWorkspace> : IReportWorkspaceBuilder
        where TReportWorkspace : class, IReportWorkspace, new()
    {
        private readonly ViewID m_viewID;
        private readonly object m_viewTag;

        /// <summary>
        /// With this constructor ViewTag stays null, whereas the two-argument constructor rejects a
        /// null tag.
        /// </summary>
        public ReportWorkspaceBuilder(ViewID viewID)
        {
            Guard.ThrowIfParamNull(viewID, "viewID");

            m_viewID = viewID;
        }

        public ReportWorkspaceBuilder(ViewID viewID, object viewTag)
        {
            Guard.ThrowIfParamNull(viewID, "viewID");
            Guard.ThrowIfParamNull(viewTag, "viewTag");

            m_viewID = viewID;
            m_viewTag = viewTag;
        }

        /// <summary>
        /// A workspace that is not a T raises InvalidCastException, but only after its view has
        /// already been created.
        /// </summary>
        public T Create<T>() where T : class, IReportSection
        {
            TReportWorkspace reportWorkspace = new TReportWorkspace();
            reportWorkspace.CreateView(ViewID, ViewTag);

            T rootWorkspace = reportWorkspace as T;

            if (rootWorkspace == null)
            {
                string errorMessage = string.Format("Cannot cast from {0} to {1}", typeof(TReportWorkspace).FullName, typeof(T).FullName);
                Guard.Throw(new System.InvalidCastException(errorMessage));
            }

            return rootWorkspace;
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
    }
}
