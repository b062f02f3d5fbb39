/*
 * Shared base for physical interface views, with a write-only title text and DsnPdh mapping that
 * the Rx and NICSU variants extend.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IPhysicalInterfaceConfigurationControlView : IApplicationViewContent
    {
        //
        // parameters
        //

        string TitleText { set; }

        DsnPdhMapping Mapping { set; }
    }
}
