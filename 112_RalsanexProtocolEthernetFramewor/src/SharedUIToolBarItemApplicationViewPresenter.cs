/*
 * Base presenter for a toolbar item view that routes the view's click events to the abstract
 * OnToolBarItemClick. Connecting the view subscribes to its click event before the subclass
 * connect hook runs. Disconnecting runs the subclass hook first and then unsubscribes, so clicks
 * reach the subclass only between those two points.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public abstract class SharedUIToolBarItemApplicationViewPresenter : BaseObjectApplicationViewPresenter
    {
        protected abstract void OnToolBarItemClick(object sender, EventArgs args);

        protected SharedUIToolBarItemApplicationViewPresenter(IToolBarItemView toolBarItemView, IInvokable invokable) : base(toolBarItemView, invokable)
        {
            // The view is kept in the View property for the subscriptions below.
            Guard.ThrowIfParamNull(toolBarItemView, "toolBarItemView");
            View = toolBarItemView;
        }

        protected IToolBarItemView View { get; private set; }

        protected sealed override void OnBaseObjectConnectView()
        {
            View.OnClick += OnClick;
            OnSharedUIToolBarItemConnectView();
        }

        /// <summary>
        /// Reverses the connect order, so the subclass tears down while the click handler is still
        /// attached.
        /// </summary>
        protected sealed override void OnBaseObjectDisconnectView()
        {
            OnSharedUIToolBarItemDisconnectView();
            View.OnClick -= OnClick;
        }

        /// <summary>
        /// A single private handler is attached and later detached, and subclasses receive clicks
        /// only through OnToolBarItemClick.
        /// </summary>
        private void OnClick(Object sender, EventArgs args)
        {
            OnToolBarItemClick(sender, args);
        }

        protected virtual void OnSharedUIToolBarItemConnectView()
        {
        }

        protected virtual void OnSharedUIToolBarItemDisconnectView()
        {
        }
    }
}
