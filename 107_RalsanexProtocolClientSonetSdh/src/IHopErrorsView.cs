/*
 * View for Hop errors: one appendage item each for B3 and Rei errors, plus a SonetSdhMode that can
 * be both set and read.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopErrorsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem HoB3ErrorViewItem { get; }

        IAlarmErrorAppendageViewItem HoReiErrorViewItem { get; }

        SonetSdhMode SonetSdhMode { get; set; }
    }
}
