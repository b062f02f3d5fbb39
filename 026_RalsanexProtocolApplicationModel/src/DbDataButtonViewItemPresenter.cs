/*
 * Presents a button whose click runs a parameterless operation handler through the base
 * ExecuteOperation. The handler is optional. The constructor without one leaves it null, and then
 * connecting the view subscribes nothing, so clicks run no operation from this presenter.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    using System;

    using Ralsanex.Kernos.Framework.Core;

    using Ralsanex.Protocol.Application.FrameworkTypes;

    internal class DbDataButtonViewItemPresenter :
        DbDataStateViewItemPresenter<IButtonViewItem>,
        IDbDataButtonViewItemPresenter
    {
        /// <summary>
        /// Null when built with the three-argument constructor; OnConnectView and OnDisconnectView
        /// both test it.
        /// </summary>
        private readonly PresenterOpHandler m_operationHandler;

        public DbDataButtonViewItemPresenter(
            IButtonViewItem buttonViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            PresenterOpHandler operationHandler)
            : base(buttonViewItem, dataStateManagementHelper, userInputBlocker)
        {
            // The four-argument form requires a non-null handler; omit the argument instead of
            // passing null.
            Guard.ThrowIfParamNull(operationHandler, "operationHandler");

            m_operationHandler = operationHandler;
        }

        public DbDataButtonViewItemPresenter(
            IButtonViewItem buttonViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker)
            : base(buttonViewItem, dataStateManagementHelper, userInputBlocker)
        {
        }

        protected override void OnConnectView()
        {
            if (m_operationHandler != null)
            {
                // Subscribed only when a handler exists, mirrored by the removal in
                // OnDisconnectView.
                ViewItem.Click += new EventHandler(this.ViewItem_Click);
            }
        }

        protected override void OnDisconnectView()
        {
            if (m_operationHandler != null)
            {
                ViewItem.Click -= new EventHandler(this.ViewItem_Click);
            }
        }

        private void ViewItem_Click(object sender, EventArgs e)
        {
            IButtonViewItem buttonViewItem = ViewItem;

            // A click with no connected view item is ignored.
            if (buttonViewItem != null)
            {
                ActionExecutionResults actionResults = OnExecuteOperation();

                bool isOperationRequestSuccessful = actionResults.ExecutionSuccessful;
            }
        }

        /// <summary>
        /// Override point; the default passes the stored handler to the base ExecuteOperation.
        /// </summary>
        protected virtual ActionExecutionResults OnExecuteOperation()
        {
            return ExecuteOperation(m_operationHandler);
        }
    }
}
