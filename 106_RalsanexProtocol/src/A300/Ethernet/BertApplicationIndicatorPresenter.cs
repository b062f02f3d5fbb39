using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// This class represents the base logic of the Predefined Test Application IndicatorPresenter.
    /// </summary>
    public abstract class TestApplicationIndicatorPresenter : SharedUIItemApplicationViewPresenter
    {
        /// <summary>
        /// Kept in its own field with the derived view type so the name and icon setters are
        /// reachable; the base class gets the same view.
        /// </summary>
        private readonly ITestApplicationIndicatorView m_testApplicationIndicatorView;

        /// <summary>
        /// Provides a way to get the Application Name.
        /// </summary>
        /// <returns>Returns the Application Name</returns>
        protected abstract string GetApplicationName();
        /// <summary>
        /// Provides a way to get the Application Icon.
        /// </summary>
        /// <returns>Returns the Application Icon</returns>
        protected abstract Image GetApplicationIcon();

        /// <summary>
        /// Initializes a new instance of the <see cref="TestApplicationIndicatorPresenter"/> class.
        /// </summary>
        /// <param name="view">The associated View.</param>
        /// <param name="invokable">The application invoker.</param>
        /// <param name="globalizationServices">Globalization Services</param>
        protected TestApplicationIndicatorPresenter(ITestApplicationIndicatorView view, IInvokable invokable, IGlobalizationServices globalizationServices)
            : base(view, invokable, globalizationServices)
        {
            m_testApplicationIndicatorView = view;
        }

        /// <summary>
        /// Sealed so subclasses only supply the name and icon. The name falls back to empty when
        /// null, but the icon is assigned as returned, null included.
        /// </summary>
        sealed protected override void OnSharedUIItemConnectView()
        {
            m_testApplicationIndicatorView.TestApplicationName = GetApplicationName() ?? string.Empty;
            m_testApplicationIndicatorView.TestApplicationIcon = GetApplicationIcon();
        }

        /// <summary>
        /// Nothing to undo on disconnect, since only static name and icon values are pushed to the
        /// view.
        /// </summary>
        sealed protected override void OnSharedUIItemDisconnectView()
        {
        }

        /// <summary>
        /// No model notifications are needed because the displayed values never change after
        /// connect.
        /// </summary>
        sealed protected override void OnRegisterBaseObjectForNotification()
        {
        }

    }

    /// <summary>
    /// Predefined Bert Test Application SharedUIItem presenter implementation
    /// </summary>
    public sealed class BertApplicationIndicatorPresenter : TestApplicationIndicatorPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BertApplicationIndicatorPresenter"/> class.
        /// </summary>
        /// <param name="view">The associated View.</param>
        /// <param name="invokable">The application invoker.</param>
        /// <param name="globalizationServices">Globalization Services</param>
        public BertApplicationIndicatorPresenter(ITestApplicationIndicatorView view, IInvokable invokable, IGlobalizationServices globalizationServices)
            : base(view, invokable, globalizationServices)
        {
        }
        /// <summary>
        /// Provides a way to get the Application Name.
        /// </summary>
        /// <returns>Returns the Application Name</returns>
        protected override string GetApplicationName()
        {
            // The key here must match the string behind the resource property that the scenario
            // installer uses for the same name.
            return Globalization.GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.ApplicationType.ApplicationTypeBert");
        }
        /// <summary>
        /// Provides a way to get the Application Icon.
        /// </summary>
        /// <returns>Returns the Application Icon</returns>
        protected override Image GetApplicationIcon()
        {
            // The small icon goes to the indicator and the 48x48 one to the scenario selection
            // unit.
            return Properties.Resources.BertIcon16x16;
        }
    }

}
