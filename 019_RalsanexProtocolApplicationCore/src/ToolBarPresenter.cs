/*
 * Presenter for a toolbar view: it passes the view to the ApplicationViewPresenter base, checks
 * that it is not null, and stores it, adding no behavior of its own.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
	public class ToolBarPresenter : ApplicationViewPresenter
	{
		#region Members

		/// <summary>
		/// Tool bar view
		/// </summary>
		private IToolBarView m_toolBarView;

		#endregion


        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public ToolBarPresenter(IToolBarView toolBarView)
            : base(toolBarView)
        {
            Guard.ThrowIfParamNull(toolBarView, "toolBarView");

            m_toolBarView = toolBarView;
        }
        #endregion 

    }
}
