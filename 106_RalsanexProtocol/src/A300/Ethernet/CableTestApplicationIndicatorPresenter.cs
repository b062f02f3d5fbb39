/*
 * Supplies the cable test's name and icon to the shared test application indicator. The two
 * overrides fill the base presenter's hooks: one reads the localized title under the cable test
 * language ID, the other returns a 16x16 embedded icon.
 */
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public sealed class CableTestApplicationIndicatorPresenter : TestApplicationIndicatorPresenter
    {
        public CableTestApplicationIndicatorPresenter(ITestApplicationIndicatorView view, IInvokable invokable, IGlobalizationServices globalizationServices)
            : base(view, invokable, globalizationServices)
        {
        }

        protected override string GetApplicationName()
        {
            return Globalization.GetString(LanguageCableTest.ID, "CableTest.Title");
        }

        protected override Image GetApplicationIcon()
        {
            return Properties.Resources.CableTestIcon16x16;
        }
    }
}
