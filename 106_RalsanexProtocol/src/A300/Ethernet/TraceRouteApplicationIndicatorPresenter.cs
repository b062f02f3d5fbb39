/*
 * Supplies the trace route name and icon to the generic test application indicator.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public sealed class TraceRouteApplicationIndicatorPresenter : TestApplicationIndicatorPresenter
    {
        public TraceRouteApplicationIndicatorPresenter(ITestApplicationIndicatorView view, IInvokable invokable,
            IGlobalizationServices globalizationServices)
            : base(view, invokable, globalizationServices)
        {
        }

        protected override string GetApplicationName()
        {
            // The text comes from the ping language resources under key "Ping.PingTool.TraceRoute"
            // and is resolved through the globalization service on each call.
            return Globalization.GetString(LanguagePing.ID, "Ping.PingTool.TraceRoute");
        }

        protected override System.Drawing.Image GetApplicationIcon()
        {
            return Properties.Resources.TraceRoute16x16;
        }

    }
}
