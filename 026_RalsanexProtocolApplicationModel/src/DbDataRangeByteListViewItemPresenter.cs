/*
 * Shows a byte database value that has a valid range as a list view item with one entry for each
 * integer from the range minimum to the range maximum. SetupList builds the display strings and a
 * list of byte values in the same order, so an entry index maps to the byte at the same position
 * in CurrentAvailableList. It then selects the entry that matches the current value.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.ModelServices
{
    class DbDataRangeByteListViewItemPresenter : BaseListViewItemPresenter<byte>, IDbDataRangeListViewItemPresenter<byte>
    {
        public DbDataRangeByteListViewItemPresenter(FrameworkTypes.IListViewItem listViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, FrameworkTypes.IUserInputBlocker userInputBlocker)
            : base(listViewItem, dataStateManagementHelper, userInputBlocker)
        { }

        public DbDataRangeByteListViewItemPresenter(FrameworkTypes.IListViewItem listViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, FrameworkTypes.IUserInputBlocker userInputBlocker, PresenterOpHandler<byte> operationHandler)
            : base(listViewItem, dataStateManagementHelper, userInputBlocker, operationHandler)
        { }

        protected override void SetupList(Instrument.DatabaseTypes.IDbData<byte> data)
        {
            // The result of the as-cast is read with no null check, so data must implement the
            // valid-range interface.
            Instrument.DatabaseTypes.IDbDataValidRange<byte> validRangableDbData = data as Instrument.DatabaseTypes.IDbDataValidRange<byte>;
            var listViewItem = ViewItem;
            if (listViewItem != null)
            {
                IList<string> items = new List<string>();
                CurrentAvailableList = new List<byte>();
                // Because the counter is an int, the loop can end when Max is 255. Example: Min 10
                // and Max 12 give the entries "10", "11" and "12".
                for (int value = validRangableDbData.Min; value <= validRangableDbData.Max; value++)
                {
                    items.Add(value.ToString());
                    CurrentAvailableList.Add((byte)value);
                }
                listViewItem.SetEntryList(items);
                // Entry 0 holds Min, so the index is the offset from Min. With Min 10 and Value
                // 12, the selected index is 2.
                listViewItem.SelectedEntryIndex = validRangableDbData.Value - validRangableDbData.Min;
            }
        }
    }
}
