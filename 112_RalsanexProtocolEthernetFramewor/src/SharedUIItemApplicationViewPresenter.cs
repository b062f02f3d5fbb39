using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// Seals the base-object view hooks and forwards them to OnSharedUIItem* hooks, so derived
    /// classes cannot skip this level.
    /// </summary>
    public abstract class SharedUIItemApplicationViewPresenter : BaseObjectApplicationViewPresenter
    {
        #region Constructor

        protected SharedUIItemApplicationViewPresenter(IApplicationViewContent applicationViewContent, IInvokable invokable, IGlobalizationServices globalizationServices)
            : base(applicationViewContent, invokable)
        {
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            // Globalization is kept for derived presenters; it is fixed after construction because
            // the setter is private.
            Globalization = globalizationServices;
        }

        #endregion

        #region BaseObjectApplicationViewPresenter overridden methods

        /// <summary>
        /// Invoked when this base objects container view is connected.
        /// <para>Derived classes can override this method to be notified of a view connect event occurrence.</para>
        /// <para>Derived classes must always call the base method since <see cref="SharedUIItemApplicationViewPresenter"/> derived classes are not obliged to override</para>
        /// </summary>
        protected sealed override void OnBaseObjectConnectView()
        {
            // This override is sealed, so subclasses use OnSharedUIItemConnectView instead.
            OnSharedUIItemConnectView();
        }

        /// <summary>
        /// Invoked when this base objects container view is disconnected.
        /// <para>Derived classes can override this method to be notified of a view disconnect event occurrence.</para>
        /// <para>Derived classes must always call the base method since <see cref="SharedUIItemApplicationViewPresenter"/> derived classes are not obliged to override</para>
        /// <para>Must free all resources from <see cref="OnBaseObjectConnectView"/>, otherwise resulting in a leak.</para>
        /// </summary>
        protected sealed override void OnBaseObjectDisconnectView()
        {
            // Must stay the mirror of OnBaseObjectConnectView so the connect and disconnect hooks
            // stay paired.
            OnSharedUIItemDisconnectView();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Invoked when this base objects container view is connected.
        /// <para>Derived classes can override this method to be notified of a view connect event occurrence.</para>
        /// <para>Derived classes must always call the base method since <see cref="SharedUIItemApplicationViewPresenter"/> derived classes are not obliged to override</para>
        /// </summary>
        protected virtual void OnSharedUIItemConnectView()
        {
        }

        /// <summary>
        /// Invoked when this base objects container view is disconnected.
        /// <para>Derived classes can override this method to be notified of a view disconnect event occurrence.</para>
        /// <para>Derived classes must always call the base method since <see cref="SharedUIItemApplicationViewPresenter"/> derived classes are not obliged to override</para>
        /// <para>Must free all resources from <see cref="OnSharedUIItemConnectView"/>, otherwise resulting in a leak.</para>
        /// </summary>
        protected virtual void OnSharedUIItemDisconnectView()
        {
        }

        #endregion

        #region Protected properties

        protected IGlobalizationServices Globalization { get; private set; }

        #endregion
    }
}
