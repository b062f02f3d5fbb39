/*
 * Wait form for test application selection, with settable text and readable visibility.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
namespace Ralsanex.Protocol.Application.Core
{
    public interface ITestApplicationSelectionWaitForm
        : IApplicationForm

    {
        string Text { set; }

        bool Visible { get; }
    }
}
