/*
 * Central application service: it raises the start, close, about, help and keyboard events through
 * explicitly implemented interface members, and it builds the MainApplication layout by adding and
 * removing views, topics, menu items and status items. Each layout change goes through Notify,
 * which either calls MainApplication.FireLayerModified at once or, while the calling thread holds
 * an update opened by BeginUpdate, collects the changed objects and hands them over in one batch
 * when EndUpdate runs. One thread at a time owns the update, guarded by syncRoot and signalled
 * through waitHandle. Stop and the start sequence decide from CancelEventArgs set by handlers
 * whether the application may close or start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace Ralsanex.Catalog
{
    class ApplicationService : IApplicationService, IApplicationBuilderService, IStartSequence
    {
        /// <summary>
        /// Guards updatingThread and changedLayerObjects; both the Updating property and Notify
        /// take it.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Set when a thread releases the update, waking a thread that waits in the Updating setter
        /// to claim it.
        /// </summary>
        private readonly AutoResetEvent waitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Objects collected during an update, each at most once, passed to FireLayerModified when
        /// the update ends.
        /// </summary>
        private readonly List<object> changedLayerObjects = new List<object>();
        private MainApplication mainApp;
        private EventHandler commandLineRequested;
        private EventHandler virtualKeyboardRequested;
        private EventHandler aboutRequested;
        private EventHandler aboutOpened;
        private EventHandler aboutClosed;
        private EventHandler<HelpEventArgs> helpRequested;
        private EventHandler<CancelEventArgs> applicationStarting;
        private EventHandler applicationStarted;
        private EventHandler<CancelEventArgs> applicationValidating;
        private EventHandler<ApplicationClosingEventArgs> applicationClosing;
        private EventHandler applicationClosed;
        /// <summary>
        /// Once true, Stop returns true without raising any closing events again.
        /// </summary>
        private bool stopped;
        /// <summary>
        /// The thread holding the current update, or null when no update is open.
        /// </summary>
        private Thread updatingThread;
        private readonly ComponentLoader componentLoader;
        
        internal ApplicationService(ComponentLoader componentLoader)
        {
            this.componentLoader = componentLoader;
            // Layout changes go to the shared MainApplication.Instance, captured once here.
            this.mainApp = MainApplication.Instance;
        }

        void IApplicationService.Launch()
        {
            Context.Get<IClientWindowService>().ShowApplication();
        }

        /// <summary>
        /// Returns whether the application is stopped. Validating and closing handlers share one
        /// ApplicationClosingEventArgs carrying reasonCode; if Cancel is left set,
        /// ApplicationClosed is not raised and the call returns false, so a later Stop can try
        /// again. A handler exception is shown in an error box and still counts as stopped.
        /// </summary>
        bool IApplicationService.Stop(int reasonCode)
        {
            if (!stopped)
            {
                try
                {
                    ApplicationClosingEventArgs args = new ApplicationClosingEventArgs(reasonCode);
                    FireApplicationClosing(this, args);

                    if (!args.Cancel)
                    {
                        FireApplicationClosed(this, EventArgs.Empty);
                        stopped = true;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.GetInnerMostException().Message, MessageBox.DefaultTitle, null, WindowButtons.OK, WindowIcon.Error);
                    stopped = true;
                }
            }

            return stopped;
        }

        /// <summary>
        /// The result of Stop is not checked, so the main window is closed even when a closing
        /// handler cancelled; without a main window service only the stop runs.
        /// </summary>
        void IApplicationService.Abort()
        {
            ((IApplicationService)this).Stop(0);
            IMainWindowService mws = Context.Get<IMainWindowService>();

            if (mws != null)
                mws.Close();
        }

        void IApplicationService.About()
        {
            FireAboutRequested(this, EventArgs.Empty);
        }

        void IApplicationService.VirtualKeyboard()
        {
            FireVirtualKeyboardRequested(this, EventArgs.Empty);
        }

        void IApplicationService.Help(object uiElement)
        {
            FireHelpRequested(this, new HelpEventArgs(null, uiElement));
        }

        MainApplication IApplicationService.MainApplication
        {
            get
            {
                return mainApp;
            }
        }

        /// <summary>
        /// Reads the arguments that FireCommandLineRequested last stored on the component loader.
        /// </summary>
        string[] IApplicationService.CommandLineArguments
        {
            get
            {
                return componentLoader.CommandLineArguments;
            }
        }

        ComponentLoader IApplicationService.ComponentLoader
        {
            get
            {
                return componentLoader;
            }
        }

        event EventHandler IApplicationService.CommandLineRequested
        {
            add
            {
                commandLineRequested += value;
            }
            remove
            {
                commandLineRequested -= value;
            }
        }

        event EventHandler IApplicationService.VirtualKeyboardRequested
        {
            add
            {
                virtualKeyboardRequested += value;
            }
            remove
            {
                virtualKeyboardRequested -= value;
            }
        }

        event EventHandler IApplicationService.AboutRequested
        {
            add
            {
                aboutRequested += value;
            }
            remove
            {
                aboutRequested -= value;
            }
        }

        event EventHandler IApplicationService.AboutOpened
        {
            add
            {
                aboutOpened += value;
            }
            remove
            {
                aboutOpened -= value;
            }
        }

        event EventHandler IApplicationService.AboutClosed
        {
            add
            {
                aboutClosed += value;
            }
            remove
            {
                aboutClosed -= value;
            }
        }

        event EventHandler<HelpEventArgs> IApplicationService.HelpRequested
        {
            add
            {
                helpRequested += value;
            }
            remove
            {
                helpRequested -= value;
            }
        }

        event EventHandler<CancelEventArgs> IApplicationService.ApplicationStarting
        {
            add
            {
                applicationStarting += value;
            }
            remove
            {
                applicationStarting -= value;
            }
        }

        event EventHandler IApplicationService.ApplicationStarted
        {
            add
            {
                applicationStarted += value;
            }
            remove
            {
                applicationStarted -= value;
            }
        }

        event EventHandler<CancelEventArgs> IApplicationService.ApplicationValidating
        {
            add
            {
                applicationValidating += value;
            }
            remove
            {
                applicationValidating -= value;
            }
        }

        event EventHandler<ApplicationClosingEventArgs> IApplicationService.ApplicationClosing
        {
            add
            {
                applicationClosing += value;
            }
            remove
            {
                applicationClosing -= value;
            }
        }

        event EventHandler IApplicationService.ApplicationClosed
        {
            add
            {
                applicationClosed += value;
            }
            remove
            {
                applicationClosed -= value;
            }
        }

        /// <summary>
        /// While the component loader is registering, begin and end are both ignored, so changes
        /// made then are reported one by one by Notify instead of batched.
        /// </summary>
        void IApplicationBuilderService.BeginUpdate()
        {
            if (componentLoader.Registering)
                return;
            // Waits about half a second if another thread holds the update and then throws
            // InvalidOperationException; see Updating.
            Updating = true;
        }

        void IApplicationBuilderService.EndUpdate()
        {
            if (componentLoader.Registering)
                return;
            // Throws if the calling thread does not hold the update, then delivers the collected
            // changes.
            Updating = false;
        }

        View IApplicationBuilderService.CreateView(object viewId)
        {
            return new View(viewId);
        }

        void IApplicationBuilderService.AddView(View view)
        {
            // Array.IndexOf compares with Equals, so a view already present is neither added again
            // nor reported.
            if (Array.IndexOf(mainApp.Views, view) < 0)
            {
                mainApp.AddView(view);
                Notify(view);
            }
        }

        void IApplicationBuilderService.RemoveView(View view)
        {
            if (Array.IndexOf(mainApp.Views, view) >= 0)
            {
                mainApp.RemoveView(view);
                Notify(view);
            }
        }

        /// <summary>
        /// Returns the existing group for id when there is one, leaving its text and description as
        /// they were; only a new group is added and reported.
        /// </summary>
        TopicGroup IApplicationBuilderService.GetOrAddTopicGroup(object id, string text, string descr)
        {
            TopicGroup topicGroup = mainApp.FindTopicGroup(id);

            if (topicGroup == null)
            {
                topicGroup = new TopicGroup(id, text, descr);
                mainApp.AddTopicGroup(topicGroup);
                Notify(topicGroup);
            }

            return topicGroup;
        }

        void IApplicationBuilderService.RemoveTopicGroup(TopicGroup topicGroup)
        {
             // Each topic of the group is removed and reported first, then the group itself.
             if (Array.IndexOf(mainApp.TopicGroups, topicGroup) >= 0)
             {
                 foreach (Topic topic in topicGroup.Topics)
                     ((IApplicationBuilderService)this).RemoveTopic(topic);

                 mainApp.RemoveTopicGroup(topicGroup);
                 Notify(topicGroup);
             }
        }

        Topic IApplicationBuilderService.CreateTopic(object id, string text, string descr, TopicGroup topicGroup)
        {
            return new Topic(id, text, descr, topicGroup);
        }

        void IApplicationBuilderService.AddTopic(Topic topic)
        {
            if (Array.IndexOf(mainApp.Topics, topic) < 0)
            {
                mainApp.AddTopic(topic);
                Notify(topic);
            }
        }

        void IApplicationBuilderService.RemoveTopic(Topic topic)
        {
            if (Array.IndexOf(mainApp.Topics, topic) >= 0)
            {
                mainApp.RemoveTopic(topic);
                Notify(topic);
            }
        }

        MenuItem IApplicationBuilderService.CreateMenuItem(object menuId, object menuItemId, MenuItem parent, MenuItemType type)
        {
            // A menuId equal to "MnuStart" yields a StartMenuItem, and in that case parent is not
            // passed on.
            if ("MnuStart".Equals(menuId))
                return new StartMenuItem(menuItemId, type);

            return new MenuItem(menuId, menuItemId, parent, type);
        }

        void IApplicationBuilderService.AddMenuItem(MenuItem menuItem)
        {
            if (Array.IndexOf(mainApp.MenuItems, menuItem) < 0)
            {
                mainApp.AddMenuItem(menuItem);
                // Menu changes are reported by menu id, not by item, so one batch lists a menu
                // once however many of its items changed.
                Notify(menuItem.MenuId);
            }
        }

        void IApplicationBuilderService.InsertMenuItem(MenuItem menuItem, MenuItem beforeItem)
        {
            if (Array.IndexOf(mainApp.MenuItems, menuItem) < 0)
            {
                mainApp.InsertMenuItem(menuItem, beforeItem);
                Notify(menuItem.MenuId);
            }
        }

        void IApplicationBuilderService.RemoveMenuItem(MenuItem menuItem)
        {
            if (Array.IndexOf(mainApp.MenuItems, menuItem) >= 0)
            {
                mainApp.RemoveMenuItem(menuItem);
                Notify(menuItem.MenuId);
            }
        }

        StatusItem IApplicationBuilderService.CreateStatusItem(object statusItemId, object statusPaneId, IContentFactory contentFactory)
        {
            return new StatusItem(statusItemId, statusPaneId, contentFactory);
        }

        void IApplicationBuilderService.AddStatusItem(StatusItem statusItem)
        {
            if (Array.IndexOf(mainApp.StatusItems, statusItem) < 0)
            {
                mainApp.AddStatusItem(statusItem);
                // Status items are reported by their pane id, so listeners see which pane changed.
                Notify(statusItem.StatusPaneId);
            }
        }

        void IApplicationBuilderService.RemoveStatusItem(StatusItem statusItem)
        {
            if (Array.IndexOf(mainApp.StatusItems, statusItem) >= 0)
            {
                mainApp.RemoveStatusItem(statusItem);
                Notify(statusItem.StatusPaneId);
            }
        }

        /// <summary>
        /// Returns true when no handler is attached; otherwise all handlers share one
        /// CancelEventArgs and the result is false when Cancel is set after the last handler.
        /// </summary>
        bool IStartSequence.FireApplicationStarting()
        {
            if (applicationStarting != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                applicationStarting(this, args);
                return !args.Cancel;
            }
            return true;
        }

        void IStartSequence.FireApplicationStarted()
        {
            if (applicationStarted != null)
                applicationStarted(this, EventArgs.Empty);
        }

        void IStartSequence.FireCommandLineRequested(string[] arguments)
        {
            // Stored before the event is raised so handlers can read the new arguments through
            // CommandLineArguments.
            componentLoader.CommandLineArguments = arguments;

            if (commandLineRequested != null)
                commandLineRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// test package got a virtual keyboard event
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="args">event arguments</param>
        internal void FireVirtualKeyboardRequested(object sender, EventArgs args)
        {
            if (virtualKeyboardRequested != null)
                virtualKeyboardRequested(sender, args);
        }

        /// <summary>
        /// AboutOpened and AboutClosed wrap AboutRequested and are raised with this service as
        /// sender, while AboutRequested keeps the caller's sender. Example: About() raises opened,
        /// requested and closed in that order.
        /// </summary>
        internal void FireAboutRequested(object sender, EventArgs args)
        {
            if (aboutOpened != null)
                aboutOpened(this, args);

            if (aboutRequested != null)
                aboutRequested(sender, args);

            if (aboutClosed != null)
                aboutClosed(this, args);
        }

        internal void FireHelpRequested(object sender, HelpEventArgs args)
        {
            if (helpRequested != null)
                helpRequested(sender, args);
        }

        /// <summary>
        /// ApplicationValidating runs first on the same args; once Cancel is set there,
        /// ApplicationClosing handlers are skipped.
        /// </summary>
        internal void FireApplicationClosing(object sender, ApplicationClosingEventArgs args)
        {
            if (applicationValidating != null)
                applicationValidating(sender, args);

            if (!args.Cancel && applicationClosing != null)
                applicationClosing(sender, args);
        }

        internal void FireApplicationClosed(object sender, EventArgs args)
        {
            if (applicationClosed != null)
                applicationClosed(sender, args);
        }

        /// <summary>
        /// True only on the thread that holds the update. Setting true makes at most 51 attempts to
        /// claim it: between attempts it waits up to 10 ms on waitHandle, and after the attempt
        /// with i equal to 50 fails it throws InvalidOperationException, about 500 ms in all. A
        /// second claim from the holding thread also waits, since only null counts as free. Setting
        /// false requires the caller to be the holder.
        /// </summary>
        private bool Updating
        {
            get
            {
                lock (syncRoot)
                {
                    return (updatingThread != null)
                        && ReferenceEquals(updatingThread, Thread.CurrentThread);
                }
            }
            set
            {
                if (value)
                {
                    for (int i = 0; ; i++)
                    {
                        lock (syncRoot)
                        {
                            if (updatingThread == null)
                            {
                                updatingThread = Thread.CurrentThread;
                                break;
                            }
                        }

                        if (i >= 50)
                            throw new InvalidOperationException();
                        // Signalled by the releasing thread, so a waiter retries as soon as the
                        // update is free instead of waiting the full 10 ms.
                        waitHandle.WaitOne(10, false);
                    }
                }
                else
                {
                    if (!ReferenceEquals(updatingThread, Thread.CurrentThread))
                        throw new InvalidOperationException();
                    object[] copyOfArray;

                    lock (syncRoot)
                    {
                        // Copied and cleared under the lock so FireLayerModified runs outside it,
                        // while another thread may already claim a new update.
                        copyOfArray = changedLayerObjects.ToArray();
                        changedLayerObjects.Clear();
                        updatingThread = null;
                        waitHandle.Set();
                    }

                    if (copyOfArray != null && copyOfArray.Length > 0)
                        mainApp.FireLayerModified(copyOfArray);
                }
            }
        }

        /// <summary>
        /// Within an update held by this thread, target joins the batch once; otherwise it is
        /// reported immediately as a one-element array. The Updating getter takes syncRoot again
        /// inside this lock, which works because Monitor locks are reentrant.
        /// </summary>
        private void Notify(object target)
        {
            bool modifyLayer = false;

            lock (syncRoot)
            {
                if (Updating)
                {
                    if (!changedLayerObjects.Contains(target))
                        changedLayerObjects.Add(target);
                }
                else
                    modifyLayer = true;
            }

            // Fired after the lock is released, so handlers run without syncRoot held.
            if (modifyLayer)
                mainApp.FireLayerModified(new object[] { target });
        }
    }
}
