using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// BaseObject application view specialized presenter.
    /// </summary>
    public abstract class BaseObjectApplicationViewPresenter : ApplicationViewPresenter
    {
        #region Private fields

        /// <summary>
        /// One notifier per base object; the key is the base object itself, so registering the same
        /// object twice is rejected instead of silently replacing the first handler.
        /// </summary>
        private readonly Dictionary<IBaseObject, BaseObjectNotifier> m_listOfBaseObjectNofification = new Dictionary<IBaseObject, BaseObjectNotifier>();

        #endregion

        #region Constructor

        /// <summary>
        /// BaseObject application view specialized presenter constructor.
        /// </summary>
        /// <param name="applicationViewContent">Application view</param>
        /// <param name="invokable">Invokable</param>
        protected BaseObjectApplicationViewPresenter(IApplicationViewContent applicationViewContent, IInvokable invokable)
            : base(applicationViewContent)
        {
            // Invokable is passed to every notifier created in RegisterBaseObjectForNotification,
            // so it must be set before any registration happens.
            Guard.ThrowIfParamNull(invokable, "invokable");
            Invokable = invokable;
        }

        #endregion

        #region Protected properties

        /// <summary>
        /// Invokable.
        /// </summary>
        protected IInvokable Invokable { get; set; }

        /// <summary>
        /// Is the view connected (called between <see cref="OnConnectView"/> and <see cref="OnDisconnectView"/>).
        /// </summary>
        protected bool IsViewConnected { get; private set; }

        #endregion

        #region Protected methods

        /// <summary>
        /// A derived class should implement and call <see cref="RegisterBaseObjectForNotification"/> in order to define the list of BaseObjects to listen.
        /// </summary>
        [CoverageExclude]
        protected abstract void OnRegisterBaseObjectForNotification();

        #endregion

        #region ApplicationViewPresenter overridden methods

        /// <summary>
        /// Invoked when the view is connected.
        /// <para>Derived classes must only use this method when needing to be notified of a view connect event occurrence.</para>
        /// <para>Derived classes must never override this method.</para>
        /// <para>The view is supposed to be connected and ready.</para>
        /// </summary>
        protected sealed override void OnConnectView()
        {
            // Connect and disconnect must strictly alternate; a second connect without a
            // disconnect throws instead of running the derived hook twice.
            Guard.ThrowIfTrue(IsViewConnected, new ApplicationException("View should NOT be already connected !!!"));

            // The flag is set only after the hook returns, so notifications arriving while the
            // hook runs are still dropped by the forwarder.
            OnBaseObjectConnectView();

            IsViewConnected = true;
        }

        /// <summary>
        /// Invoked when the view is disconnected.
        /// <para>Derived classes must only use this method when needing to be notified of a view disconnect event occurrence.</para>
        /// <para>Derived classes must never override this method.</para>
        /// <para>The view is supposed to be connected and ready.</para>
        /// <para>Must free all resources from <see cref="OnConnectView"/>, otherwise resulting in a leak.</para>
        /// </summary>
        protected sealed override void OnDisconnectView()
        {
            // A disconnect without a matching connect throws, which keeps the derived connect and
            // disconnect hooks paired.
            Guard.ThrowIfFalse(IsViewConnected, new ApplicationException("View should BE connected !!!"));

            // The hook runs while IsViewConnected is still true; notifications are only cut off
            // once it has returned.
            OnBaseObjectDisconnectView();

            IsViewConnected = false;
        }

        /// <summary>
        /// Invoked when the Instrument connects models.
        /// <para>Derived classes must never override this method.</para>
        /// <para>Registered base objects will be notified when received.</para>
        /// </summary>
        protected sealed override void OnConnectModels()
        {
            // The derived class fills the dictionary here, so registration happens again on every
            // model connect; the dictionary is empty at this point because disconnect clears it.
            OnRegisterBaseObjectForNotification();

            foreach (var baseObjectNotifier in m_listOfBaseObjectNofification)
            {
                // Notifiers are only started after all registrations are done, so a handler never
                // fires for a half-built set.
                baseObjectNotifier.Value.OnConnectModels();
            }
        }

        /// <summary>
        /// Invoked when the Instrument disconnects models.
        /// <para>Derived classes must never override this method.</para>
        /// <para>Registered base objects will not anymore be notified when received.</para>
        /// </summary>
        protected sealed override void OnDisconnectModels()
        {
            foreach (var baseObjectNotifier in m_listOfBaseObjectNofification)
            {
                // Every notifier is stopped before the dictionary is cleared; clearing first would
                // leave them listening with no way to reach them.
                baseObjectNotifier.Value.OnDisconnectModels();
            }
            // Clearing allows the next connect to register the same base objects again without
            // hitting the duplicate check.
            m_listOfBaseObjectNofification.Clear();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// This method will register to the specified <paramref name="baseObject"/>.
        /// Registered base objects will be notified whenever received through <paramref name="handler"/>.
        /// </summary>
        /// <param name="baseObject">Base object listened.</param>
        /// <param name="handler">Handler to perform when model received.</param>
        /// <exception cref="InvalidOperationException">Thrown if specified <paramref name="baseObject"/> is already registered.</exception>
        protected void RegisterBaseObjectForNotification(IBaseObject baseObject, ModelReceivedHandler handler)
        {
            Guard.ThrowIfParamNull(baseObject, "baseObject");
            Guard.ThrowIfParamNull(handler, "handler");

            // A duplicate registration throws InvalidOperationException; the dictionary's Add
            // would also throw, but with a less specific message.
            if (m_listOfBaseObjectNofification.ContainsKey(baseObject))
            {
                throw new InvalidOperationException("BaseObject already added.");
            }

            // The wrapper drops notifications while the view is disconnected, because models can
            // stay connected longer than the view.
            var handlerForwarder = new ModelReceivedHandler(cloneObject =>
            {
                if (!IsViewConnected)
                {
                    return; // From the moment we have been notified until the monitoring is mostly done, a disconnect could occur.
                }

                Guard.ThrowIfParamNull(handler, "handler"); // This will never be null !!!

                handler(cloneObject);
            });

            // The cast assumes every registered base object also implements
            // IBaseObjectNotification; if it does not, an InvalidCastException is thrown here.
            var baseObjectNotifier = new BaseObjectNotifier((IBaseObjectNotification)baseObject, handlerForwarder, Invokable);

            m_listOfBaseObjectNofification.Add(baseObject, baseObjectNotifier);
        }

        /// <summary>
        /// Invoked when this base objects container view is connected.
        /// <para>Derived classes can override this method to be notified of a view connect event occurrence.</para>
        /// <para>Derived classes must always call the base method since <see cref="BaseObjectApplicationViewPresenter"/> derived classes are not obliged to override</para>
        /// </summary>
        protected virtual void OnBaseObjectConnectView()
        {
        }

        /// <summary>
        /// Invoked when this base objects container view is disconnected.
        /// <para>Derived classes can override this method to be notified of a view disconnect event occurrence.</para>
        /// <para>Derived classes must always call the base method since <see cref="BaseObjectApplicationViewPresenter"/> derived classes are not obliged to override</para>
        /// <para>Must free all resources from <see cref="OnBaseObjectConnectView"/>, otherwise resulting in a leak.</para>
        /// </summary>
        protected virtual void OnBaseObjectDisconnectView()
        {
        }

        #endregion
    }
}
