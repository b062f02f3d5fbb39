/*
 * View for the Lop Tcm errors panel, with four error items, a readable and writable SonetSdhMode,
 * and a LopType setting.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopTcmErrorsView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem LoTcmOeiErrorViewItem { get; }
        
        IAlarmErrorAppendageViewItem LoTcmViolErrorViewItem { get; }

        IAlarmErrorAppendageViewItem LoTcmReiErrorViewItem { get; }

        IAlarmErrorAppendageViewItem LoTcmIecErrorViewItem { get; }

        SonetSdhMode SonetSdhMode { get; set; }
        /// <summary>
        /// Takes the instrument LoType enum; it has no getter, so the view cannot report the value
        /// back.
        /// </summary>
        LoType LopType { set; }
    }
}
