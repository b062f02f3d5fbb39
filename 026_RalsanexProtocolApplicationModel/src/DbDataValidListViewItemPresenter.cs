/*
 * Shows a value chosen from a fixed reference list of value–text pairs, limited to the values the
 * database currently allows. SetupList filters the reference list by the data's available list,
 * keeps the reference order and selects the text of the stored value. It refills the list control
 * only when the filtered values change. A single allowed entry makes the item read-only. With
 * EnableValueChangeOnNonSelection set, a value outside the allowed set is replaced by the first
 * allowed one through the operation handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataValidListViewItemPresenter<DataType> : BaseListViewItemPresenter<DataType>,
                                                                IDbDataValidListViewItemPresenter<DataType>
    {
        /// <summary>
        /// Display-only: no operation handler.
        /// </summary>
        public DbDataValidListViewItemPresenter(IListViewItem listViewItem,
                                                IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                IUserInputBlocker userInputBlocker,
                                                IEnumerable<KeyValuePair<DataType, string>> referenceList)
            : base(listViewItem, dataStateManagementHelper, userInputBlocker, referenceList)
        {
        }

        public DbDataValidListViewItemPresenter(IListViewItem listViewItem,
                                                IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                IUserInputBlocker userInputBlocker,
                                                IEnumerable<KeyValuePair<DataType, string>> referenceList,
                                                PresenterOpHandler<DataType> operationHandler)
            : base(listViewItem, dataStateManagementHelper, userInputBlocker, referenceList, operationHandler)
        {
        }

        /// <summary>
        /// ignoreStateManagement is handed to the base class unchanged.
        /// </summary>
        public DbDataValidListViewItemPresenter(IListViewItem listViewItem,
                                                IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                IUserInputBlocker userInputBlocker,
                                                IEnumerable<KeyValuePair<DataType, string>> referenceList,
                                                PresenterOpHandler<DataType> operationHandler,
                                                bool ignoreStateManagement)
            : base(
                listViewItem, dataStateManagementHelper, userInputBlocker, referenceList, operationHandler, ignoreStateManagement)
        {

        }

        /// <summary>
        /// When set, a stored value that is none of the listed ones is changed to the first listed
        /// value, through the operation handler, as soon as the list is editable.
        /// </summary>
        internal bool EnableValueChangeOnNonSelection { get; set; }

        protected override void SetupList(IDbData<DataType> dbData)
        {
            // The as-cast yields null for data without an available list, and the loop then fails
            // on AvailableList, so the data passed in must be list data.
            var dataList = dbData as IDbDataValidList<DataType>;

            var currentItemData = String.Empty;
            IList<string> textList = new List<string>();
            IList<DataType> sortedDataList = new List<DataType>();

            // Order follows ReferenceList, and allowed values missing from it are dropped.
            // Example: references A→"a", B→"b", C→"c", available {C, A} and stored value B give
            // texts ["a","c"], values [A, C] and no selected text.
            foreach (var kvp in ReferenceList)
            {
                if (dataList.AvailableList.Contains(kvp.Key))
                {
                    textList.Add(kvp.Value);
                    sortedDataList.Add(kvp.Key);

                    if (kvp.Key.Equals(dataList.Value))
                    {
                        currentItemData = kvp.Value;
                    }
                }
            }

            var setSource = false; //Setting a new source index will erase already created cells !
            // Compares the filtered values, in order, with the previous ones, so an unchanged list
            // keeps the control's existing entries.
            if (!CurrentAvailableList.SequenceEqual(sortedDataList))
            {
                CurrentAvailableList.Clear();
                CurrentAvailableList = sortedDataList;
                setSource = true;
            }

            // With one choice there is nothing to pick.
            if (textList.Count == 1 && ViewItem != null)
            {
                ViewItem.ReadOnly = true;
            }

            var localViewItem = ViewItem;
            if (localViewItem != null)
            {
                if (setSource) localViewItem.SetEntryList(textList);
                localViewItem.SelectedEntryText = currentItemData;

                // An empty selection text means the stored value was not among the allowed
                // entries; nothing is written when the list is empty or the item is read-only. In
                // the example above, value A would be executed.
                if (EnableValueChangeOnNonSelection && currentItemData.Length == 0 && sortedDataList.Count > 0 && !localViewItem.ReadOnly)
                {
                    OnExecuteOperation(sortedDataList[0]);
                }
            }
        }
    }
}
