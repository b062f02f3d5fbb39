/*
 * Builds the sort-mode choices, ID and Event, each paired with a localized display string from the
 * language resources.
 */
namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    using Ralsanex.Protocol.Application.ModelServices;

    public class ValidListReferenceSortingMode : ValidListReference<SortingMode>
    {
        public ValidListReferenceSortingMode()
        {
            Add(SortingMode.ID, Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.IDTime);
            Add(SortingMode.Event, Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.Event);
        }
    }
}
