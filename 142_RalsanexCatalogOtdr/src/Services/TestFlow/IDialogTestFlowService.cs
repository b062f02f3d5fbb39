/*
 * Exposes one read-only flag telling whether a dialog is present.
 */
namespace Ralsanex.Catalog.Otdr.Services.TestFlow
{
    public interface IDialogTestFlowService
    {
        bool DialogPresent { get; }

    }
}
