/*
 * Supplies the frame analyzer indicator with the traffic generation title string from the stream
 * language resources and the 16x16 traffic generation icon.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet;
using System.Drawing;
using Ralsanex.Protocol.A300.Ethernet.Properties;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public sealed class FrameAnalyzerApplicationIndicatorPresenter : TestApplicationIndicatorPresenter
    {
        #region Constructor

        public FrameAnalyzerApplicationIndicatorPresenter(ITestApplicationIndicatorView view,
                                                        IInvokable invokable,
                                                        IGlobalizationServices globalizationServices)
            : base(view, invokable, globalizationServices)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Looks up the localized title through the globalization service, so the text follows the
        /// current language.
        /// </summary>
        protected override string GetApplicationName()
        {
            return Globalization.GetString(LanguageStream.ID, "Stream.Title.TrafficGen");
        }

        /// <summary>
        /// Returns the resource image as is; the base presenter decides how it is shown.
        /// </summary>
        protected override Image GetApplicationIcon()
        {
            return Resources.TrafficGeneration16x16;
        }

        #endregion
    }
}
