/*
 * Fills a bool drop-down list from a reference list of value/label pairs and selects the label
 * whose key equals the stored database value. The shared base keeps ReferenceList,
 * CurrentAvailableList and ViewItem.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataBoolListViewItemPresenter : BaseListViewItemPresenter<bool>, IDbDataBoolListViewItemPresenter
    {
        public DbDataBoolListViewItemPresenter
            (IListViewItem listViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, IEnumerable<KeyValuePair<bool, string>> referenceList) : base(listViewItem, dataStateManagementHelper, userInputBlocker, referenceList)
        {
        }

        public DbDataBoolListViewItemPresenter
            (IListViewItem listViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, IEnumerable<KeyValuePair<bool, string>> referenceList, PresenterOpHandler<bool> operationHandler) : base(listViewItem, dataStateManagementHelper, userInputBlocker, referenceList, operationHandler)
        {
        }

        /// <summary>
        /// Rebuilds CurrentAvailableList and the entry labels in the same loop, so position i in
        /// the view's list and position i in CurrentAvailableList stay paired.
        /// </summary>
        protected override void SetupList(IDbData<bool> dbData)
        {
            // Stays empty when no key matches the stored value. If more than one key matches, the
            // last one in the reference list wins.
            string text = string.Empty;
            CurrentAvailableList.Clear();
            IList<string> entryList = new List<string>();
            foreach (KeyValuePair<bool, string> kvp in ReferenceList)
            {
                entryList.Add(kvp.Value);
                CurrentAvailableList.Add(kvp.Key);
                if (kvp.Key.Equals(dbData.Value))
                {
                    text = kvp.Value;
                }
            }
            // The lists are rebuilt even without a connected view, so CurrentAvailableList is
            // current either way.
            if (ViewItem != null)
            {
                ViewItem.SetEntryList(entryList);
                ViewItem.SelectedEntryText = text;

            }
        }
    }
}
