/*
 * Page view that hosts an error injection strip control.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;

using Ralsanex.Protocol.Application.UI;
using System.Drawing;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IGlobalInjectionStripPageView

        : IApplicationViewContent

    {

        IErrorInjectionStripControlView StripControl { get; }

        /// <summary>
        /// Set-only: the strip control's size can be assigned here but not read back.
        /// </summary>
        Size StripControlSize { set; }

    }

}
