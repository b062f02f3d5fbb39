using System;
using System.ComponentModel;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Builds the main window layout: views, topics, menu items and status items, batched between BeginUpdate and EndUpdate.
    /// </summary>
    public interface IApplicationBuilderService
    {
        void BeginUpdate();
        void EndUpdate();
        View CreateView(object viewId);
        void AddView(View view);
        void RemoveView(View view);
        TopicGroup GetOrAddTopicGroup(object id, string text, string descr);
        void RemoveTopicGroup(TopicGroup topicGroup);
        Topic CreateTopic(object id, string text, string descr, TopicGroup topicGroup);
        void AddTopic(Topic topic);
        void RemoveTopic(Topic topic);
        MenuItem CreateMenuItem(object menuId, object menuItemId, MenuItem parent, MenuItemType type);
        void AddMenuItem(MenuItem menuItem);
        void InsertMenuItem(MenuItem menuItem, MenuItem beforeItem);
        void RemoveMenuItem(MenuItem menuItem);
        StatusItem CreateStatusItem(object statusItemId, object statusPaneId, IContentFactory contentFactory);
        void AddStatusItem(StatusItem statusItem);
        void RemoveStatusItem(StatusItem statusItem);
    }
}
