/*
 * Thread exception view contract: it holds its presenter and a settable message, mirroring the
 * presenter's Message.
 */
using System;
using Ralsanex.Otdr.F200.UI.Presenter;

namespace Ralsanex.Otdr.F200.UI.View
{
    [System.CLSCompliant(false)]
    public interface IThreadExceptionView
    {
        IThreadExceptionPresenter Presenter { get; set; }
        string Message { get; set; }
    }
}
