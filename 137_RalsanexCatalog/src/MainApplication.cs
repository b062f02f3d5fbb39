/*
 * Keeps one shared registry of a catalog application's views, topics, topic groups, menu items and
 * status items, and raises events when the current view, the titles or a layer change. Internal
 * Add and Remove methods fill the lists, and menu and status items are also attached to the Menu
 * or StatusPane whose id they carry. Those menus and the status pane are created once in the
 * constructor and looked up by object key. Public Find methods and the array properties read from
 * the same lists, so a caller sees registration order unless a Get method sorts the result.
 */
namespace Ralsanex.Catalog {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class MainApplication {
        #region Singleton Members
        private static MainApplication instance;

        /// <summary>
        /// Created on first read and reused afterwards, so every caller shares the same lists and
        /// event subscribers.
        /// </summary>
        public static MainApplication Instance {
            get {
                if(instance == null) {
                    instance = new MainApplication();
                }
                return instance;
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Registration order matters here, because RemoveView picks the next default view from the
        /// front of this list.
        /// </summary>
        private List<View> views = new List<View>();
        private View defaultView;
        private View currentView;
        private string title;
        private string subtitle;
        private List<Topic> topics = new List<Topic>();
        private List<TopicGroup> topicGroups = new List<TopicGroup>();
        private List<MenuItem> menuItems = new List<MenuItem>();
        /// <summary>
        /// Keys are object ids compared with dictionary equality, so a string id such as "MnuMain"
        /// matches any equal string.
        /// </summary>
        private Dictionary<object, Menu> menus = new Dictionary<object, Menu>();
        private List<StatusItem> statusItems = new List<StatusItem>();
        private Dictionary<object, StatusPane> statusPanes = new Dictionary<object, StatusPane>();

        /// <summary>
        /// Only these four menus and one status pane exist, so a menu or status item must name one
        /// of these ids to be attached.
        /// </summary>
        private MainApplication() {
            menus.Add("MnuMain", new Menu("MnuMain"));
            menus.Add("MnuTbar", new Menu("MnuTbar"));
            menus.Add("MnuStart", new Menu("MnuStart"));
            menus.Add("MnuSys", new Menu("MnuSys"));
            statusPanes.Add("StsPnlInfo1", new StatusPane("StsPnlInfo1"));
        }
        #endregion

        #region Events
        public event EventHandler<ChangingEventArgs> ViewChanging;
        public event EventHandler<ChangedEventArgs> ViewChanged;
        public event EventHandler<ModifiedObjectsEventArgs> LayerModified;

        public event EventHandler<ChangedEventArgs> TitleChanged;
        #endregion

        #region Properties
        /// <summary>
        /// ToArray hands out a snapshot, so callers can read the views but cannot add to or remove
        /// from the registry's list.
        /// </summary>
        public View[] Views {
            get {
                return views.ToArray();
            }
        }

        public Topic[] Topics {
            get {
                return topics.ToArray();
            }
        }

        public TopicGroup[] TopicGroups {
            get {
                return topicGroups.ToArray();
            }
        }

        public MenuItem[] MenuItems {
            get {
                return menuItems.ToArray();
            }
        }

        /// <summary>
        /// Takes the first item of the "MnuStart" menu and casts it with as, so it returns null if
        /// that menu is empty or its first item is not a StartMenuItem.
        /// </summary>
        public StartMenuItem StartMenuItem {
            get {
                return menus["MnuStart"].AllItems.FirstOrDefault() as StartMenuItem;
            }
        }

        public StatusItem[] StatusItems {
            get {
                return statusItems.ToArray();
            }
        }

        public View DefaultView {
            get {
                return defaultView;
            }
            set {
                defaultView = value;
            }
        }

        public View CurrentView {
            get {
                return currentView;
            }
            set {
                // Casting to object forces a reference comparison, so any equality operator View
                // defines is not used and setting the same instance again does nothing.
                if((object)currentView != (object)value) {
                    var changingEventArgs = new ChangingEventArgs(currentView, value);

                    if(ViewChanging != null) {
                        ViewChanging(this, changingEventArgs);
                    }

                    // A ViewChanging handler can set Cancel to veto the switch, in which case
                    // currentView stays as it was and no later event fires.
                    if(!changingEventArgs.Cancel) {
                        View oldView = currentView;
                          currentView = value;
                        if(ViewChanged != null) {
                            ViewChanged(this, new ChangedEventArgs(oldView, value));
                        }
                        // ViewChanged is raised before the new view is activated, and a switch to
                        // null raises ViewChanged but activates nothing.
                        if(value != null) {
                            value.FireActivate();
                        }
                    }
                }
            }
        }

        public string CurrentTitle {
            get {
                return title;
            }
            set {
                var oldValue = title;
                if(value != oldValue) {
                    title = value;
                    if(TitleChanged != null) {
                        TitleChanged(this, new ChangedEventArgs(oldValue, value));
                    }
                }
            }
        }

        public string CurrentSubtitle {
            get {
                return subtitle;
            }
            // Subtitle changes raise the same TitleChanged event as title changes, with the old
            // and new subtitle as the values.
            set {
                var oldValue = subtitle;
                if(value != oldValue) {
                    subtitle = value;
                    if(TitleChanged != null) {
                        TitleChanged(this, new ChangedEventArgs(oldValue, value));
                    }
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns null instead of throwing when no menu was registered under the id.
        /// </summary>
        public Menu FindMenu(object menuId) {
            Menu menu = null;
            menus.TryGetValue(menuId, out menu);
            return menu;
        }

        public StatusPane FindStatusPane(object id) {
            StatusPane statusPane = null;
            statusPanes.TryGetValue(id, out statusPane);
            return statusPane;
        }

        /// <summary>
        /// Scans in registration order and returns the first view whose ViewId equals the id, or
        /// null when none matches; the other Find methods below work the same way on their own
        /// lists.
        /// </summary>
        public View FindView(object id) {
            foreach(var viewItem in views) {
                if(viewItem.ViewId.Equals(id)) {
                    return viewItem;
                }
            }
            return null;
        }

        public Topic FindTopic(object id) {
            foreach(var topic in topics) {
                if(topic.Id.Equals(id)) {
                    return topic;
                }
            }
            return null;
        }

        public TopicGroup FindTopicGroup(object id) {
            foreach(var topicGroup in topicGroups) {
                if(topicGroup.Id.Equals(id)) {
                    return topicGroup;
                }
            }
            return null;
        }

        public MenuItem FindMenuItem(object id) {
            foreach(var menuItem in menuItems) {
                if(menuItem.MenuItemId.Equals(id)) {
                    return menuItem;
                }
            }
            return null;
        }

        public StatusItem FindStatusItem(object id) {
            foreach(var statusItem in statusItems) {
                if(statusItem.StatusItemId.Equals(id)) {
                    return statusItem;
                }
            }
            return null;
        }

        /// <summary>
        /// With groups A and B, the topics of A are added first and then those of B, the combined
        /// list is sorted, and Distinct drops repeats, such as when A is passed twice; a null or
        /// empty filter takes every topic.
        /// </summary>
        public Topic[] GetAllTopics(params TopicGroup[] filter) {
            var ret = new List<Topic>();
            if((filter != null) && (filter.Length > 0)) {
                foreach(var group in filter) {
                    ret.AddRange(topics.Where(topic => (object)topic.TopicGroup == (object)group));
                }
            } else {
                ret.AddRange(topics);
            }
            ret.StableSort();
            return ret.Distinct().ToArray();
        }

        /// <summary>
        /// The menu's items are sorted before being copied to the array that is returned.
        /// </summary>
        public MenuItem[] GetAllMenuItems(object menuId) {
            var ret = FindMenu(menuId).AllItems;
            ret.StableSort();
            return ret.ToArray();
        }

        /// <summary>
        /// True when the menu with this id has at least one item attached.
        /// </summary>
        public bool MenuHasItem(object menuId) {
            return FindMenu(menuId).AllItems.Count > 0;
        }
        #endregion

        #region Internal Methods
        internal void AddTopic(Topic topic) {
            topics.Add(topic);
        }
         
        internal void RemoveTopic(Topic topic) {
            topics.Remove(topic);
        }

        internal void AddTopicGroup(TopicGroup topicGroup) {
            topicGroups.Add(topicGroup);
        }

        internal void RemoveTopicGroup(TopicGroup topicGroup) {
            topicGroups.Remove(topicGroup);
        }

        /// <summary>
        /// The first view ever added becomes the default, and later additions leave the default
        /// unchanged.
        /// </summary>
        internal void AddView(View view) {
            views.Add(view);
            if(defaultView == null) {
                defaultView = view;
            }
        }

        /// <summary>
        /// For views a, b and c with a as default, removing a makes b the default; removing the
        /// last view sets it to null, and currentView is not touched.
        /// </summary>
        internal void RemoveView(View view) {
            views.Remove(view);
            if((object)defaultView == (object)view) {
                defaultView = (views.Count > 0 ? views[0] : null);
            }
        }

        /// <summary>
        /// The item is attached to the menu named by its MenuId and also kept in the flat list that
        /// FindMenuItem searches.
        /// </summary>
        internal void AddMenuItem(MenuItem menuItem) {
            FindMenu(menuItem.MenuId).AttachItem(menuItem);
            menuItems.Add(menuItem);
        }

        /// <summary>
        /// The new item takes beforeItem's position in the flat list, which pushes beforeItem and
        /// everything after it back by one.
        /// </summary>
        internal void InsertMenuItem(MenuItem menuItem, MenuItem beforeItem) {
            FindMenu(menuItem.MenuId).AttachItem(menuItem);
            int index = menuItems.IndexOf(beforeItem);
            menuItems.Insert(index, menuItem);
        }

        /// <summary>
        /// The Contains check turns removal of an item that was never added into a no-op.
        /// </summary>
        internal void RemoveMenuItem(MenuItem menuItem) {
            if(menuItems.Contains(menuItem)) {
                FindMenu(menuItem.MenuId).DetachItem(menuItem);
              menuItems.Remove(menuItem);
            }
        }

        internal void AddStatusItem(StatusItem statusItem) {
            FindStatusPane(statusItem.StatusPaneId).AttachItem(statusItem);
            statusItems.Add(statusItem);
        }

        /// <summary>
        /// Unlike menu removal, a missing status pane is tolerated here and the item is still
        /// dropped from the list.
        /// </summary>
        internal void RemoveStatusItem(StatusItem statusItem) {
            if(statusItems.Contains(statusItem)) {
                var statusPane = FindStatusPane(statusItem.StatusPaneId);
                if(statusPane != null) {
                    statusPane.DetachItem(statusItem);
                }
                statusItems.Remove(statusItem);
            }
        }

        /// <summary>
        /// The params array lets callers pass any number of changed objects, which all go to
        /// subscribers in one event.
        /// </summary>
        internal void FireLayerModified(params object[] modifiedObjs) {
            if(LayerModified != null) {
                LayerModified(this, new ModifiedObjectsEventArgs(modifiedObjs));
            }
        }
        #endregion
    }
}
