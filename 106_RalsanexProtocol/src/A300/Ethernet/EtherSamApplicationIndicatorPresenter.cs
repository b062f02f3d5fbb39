/*
 * Gives the application indicator the EtherSAM name and icon. The name comes from localized
 * strings; the icon comes from the assembly resources.
 */
using System.Drawing;
using Ralsanex.Protocol.A300.Ethernet.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Presenter implementation for EtherSam application indicator
    /// </summary>
    public sealed class EtherSamApplicationIndicatorPresenter : TestApplicationIndicatorPresenter
    {
        public EtherSamApplicationIndicatorPresenter(ITestApplicationIndicatorView view,
                                                     IInvokable invokable,
                                                     IGlobalizationServices globalizationServices)
            : base(view, invokable, globalizationServices)
        {
        }

        protected override string GetApplicationName()
        {
            // The name is fetched through Globalization on each call, using the
            // LanguageDesign_Ethernet string table, so it follows the current language.
            return Globalization.GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.ApplicationType.ApplicationTypeEtherSAM");
        }

        protected override Image GetApplicationIcon()
        {
            // Returns the EtherSAM image kept in the project resources.
            return Resources.EtherSAM;
        }
    }
}
