/*
 * Supplies the through-mode application's display name and icon to the inherited test-application
 * indicator presenter, which asks for them through these two overrides.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using System.Drawing;

    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Design.Presentation;

    #region ThroughModeApplicationIndicatorPresenter
    public sealed class ThroughModeApplicationIndicatorPresenter
        : TestApplicationIndicatorPresenter
    {
        #region Constructors

        public ThroughModeApplicationIndicatorPresenter(
                ITestApplicationIndicatorView view,
                IInvokable invokable,
                IGlobalizationServices globalizationServices)
            : base(view, invokable, globalizationServices)
        {
        }
        #endregion // Constructors

        #region TestApplicationIndicatorPresenter Overrides
        protected override string GetApplicationName()
        {
            // The name is looked up by key in the Ethernet design language table rather than
            // hard-coded.
            return Globalization.GetString(LanguageDesign_Ethernet.ID, @"Design.Ethernet.EthernetThroughMode");
        }

        protected override Image GetApplicationIcon()
        {
            // The icon is a fixed resource image and does not depend on the language lookup.
            return Properties.Resources.ThroughModeIcon16x16;
        }
        #endregion
    }
    #endregion // ThroughModeApplicationIndicatorPresenter
}
