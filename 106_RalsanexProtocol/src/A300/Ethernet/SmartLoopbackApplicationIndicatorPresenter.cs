/*
 * Supplies the name and 16x16 icon that the base indicator presenter displays for the Smart
 * Loopback application. The name is looked up from the Ethernet design string table, so it follows
 * the current language.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Ethernet.Framework;
    using System.Drawing;

    public sealed class SmartLoopbackApplicationIndicatorPresenter : TestApplicationIndicatorPresenter
    {
        public SmartLoopbackApplicationIndicatorPresenter(ITestApplicationIndicatorView view, IInvokable invokable, IGlobalizationServices globalizationServices)
            : base(view, invokable, globalizationServices)
        {
        }

        protected override string GetApplicationName()
        {
            // Looks up the string by key within the Ethernet design language ID rather than
            // through a typed resource property.
            return Globalization.GetString(
                LanguageDesign_Ethernet.ID,
                "Design.Ethernet.ApplicationType.ApplicationTypeSmartLoopback");
        }

        protected override Image GetApplicationIcon(){
            return Properties.Resources.SmartLoopbackIcon16x16;
        }
    }
}
