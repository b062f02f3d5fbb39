/*
 * Supplies the ping application's name and icon to the shared test application indicator
 * presenter. The view, invokable and globalization services go straight to the base class.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using System.Drawing;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;


namespace Ralsanex.Protocol.A300.Ethernet
{
    public sealed class PingApplicationIndicatorPresenter : TestApplicationIndicatorPresenter
    {
        #region constructor

        public PingApplicationIndicatorPresenter(ITestApplicationIndicatorView view, IInvokable invokable,
            IGlobalizationServices globalizationServices)
            : base(view, invokable, globalizationServices)
        {
        }

        protected override string GetApplicationName()
        {
            // The name comes from the "Ping.Title" key in the ping language resource, so it
            // follows the globalization lookup and is not a fixed string.
            return Globalization.GetString(LanguagePing.ID, "Ping.Title");
        }

        protected override Image GetApplicationIcon()
        {
            // A fixed 16x16 resource image is returned; unlike the name, it is not translated.
            return Properties.Resources.Ping16x16;
        }

        #endregion
    }
}
