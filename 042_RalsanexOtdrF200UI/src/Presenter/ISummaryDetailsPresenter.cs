/*
 * Presenter contract that takes a TraceFileInfo and exposes a list of SummaryDetailsItem for
 * display, with a RefreshView call.
 */
using System.Collections.Generic;
using Ralsanex.Otdr.F200.UI.Format;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    public interface ISummaryDetailsPresenter
    {
        TraceFileInfo TraceFileInfo { get; set; }
        List<SummaryDetailsItem> DisplayItems { get; }

        void RefreshView();
    }
}
