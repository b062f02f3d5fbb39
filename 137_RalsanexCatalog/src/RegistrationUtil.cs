using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Helper methods for commonly required registrations
    /// </summary>
    public static class RegistrationUtil
    {
        /// <summary>
        /// Create a simple <see cref="View"/> and associated <see cref="IView"/> for a single user control
        /// </summary>
        /// <param name="id">Id for the associated <see cref="View"/></param>
        /// <param name="ctor">Optional constructor for the <see cref="IView"/> (or null for default)</param>
        /// <returns>Created and registered view</returns>
        public static View CreateView<TView>(object id, ViewCtor ctor) where TView : class, IPresenterFactory
        {
            //Register corresponding view
            ViewRegistrar.Register<TView>(ctor);

            //Create the view definition for the application builder
            View view = Context.ApplicationBuilderService.CreateView(id);

            //Set ContentFactory
            view.ContentFactory = new ContentFactory<TView>();

            //Add view to the app builder
            Context.ApplicationBuilderService.AddView(view);

            //return the view; useful is you need to manipulate it in
            // some way later
            return view;
        }

        /// <summary>
        /// Create a simple <see cref="View"/> a top and bottom view; where top is configurable in its percentage
        /// </summary>
        /// <param name="id">Id of the associated <see cref="View"/> that is ultimately created and returned</param>
        /// <param name="topView">The <see cref="View"/> at the top</param>
        /// <param name="bottomView">The <see cref="View"/> at the bottom</param>
        /// <param name="bottomPercent">The percentage of the height the bottom <see cref="View"/> takes up</param>
        /// <returns></returns>
        public static View CreateVerticalCompositeView(object id, View topView, View bottomView, double bottomPercent)
        {
            //Create the view definition for the application builder
            View compView = Context.ApplicationBuilderService.CreateView(id);

            // The percentage is clamped to 0 through 100, so the two row weights always add up to
            // 100; 30 gives a top row of 70 and a bottom row of 30.
            bottomPercent = Math.Min(100.0, Math.Max(0.0, bottomPercent));

            //Set ContentFactory
            compView.ContentFactory = new ContentFactory(delegate(object owner, object obj)
            {
                // A new grid is built each time the factory is resolved, and it reuses the content
                // factories of the two child views.
                IGridControl ctrl = ViewRegistrar.Create<IGridControl>();
                ctrl.Cells.Add(new GridCell(0, 0, topView.ContentFactory));
                ctrl.Cells.Add(new GridCell(1, 0, bottomView.ContentFactory));
                ctrl.Rows.Add(new GridRowDefinition(100 - bottomPercent)); //row: height * 100 - bottomPercent
                ctrl.Rows.Add(new GridRowDefinition(bottomPercent)); //row:height * bottomPercent

                return ctrl;
            });

            //Add view to the app builder collection
            Context.ApplicationBuilderService.AddView(compView);

            return compView;
        }

        /// <summary>
        /// Create a vertical composite view of the given array of views and heights of rows
        /// </summary>
        /// <param name="id">Unique identifier whatever you want it to be, I suggest the Concern to avoid conflicts in the platform.</param>
        /// <param name="views">The given array of <see cref="Ralsanex.Catalog.View"/> </param>
        /// <param name="percentage">The height of rows, needs to add to 100 or splitter control cannot be adjusted</param>
        /// <param name="compView">Reference to the <see cref="Ralsanex.Catalog.View"/> that you sent in</param>
        /// <returns>The <see cref="Ralsanex.Catalog.IGridControl"/> is passed back so that you can manipulat the control directly to something like
        /// <c> ctrl.Rows[].Height = 25 </c> </returns>
        public static IGridControl CreateVerticalCompositeView(object id, View[] views, double[] percentage, ref View compView)
        {
            //Create the view definition for the application builder
            compView = Context.ApplicationBuilderService.CreateView(id);
            
            // Unlike the two-view overload, one grid is created now and returned by every
            // resolution of the factory, so it is shared.
            IGridControl ctrl = ViewRegistrar.Create<IGridControl>();

            // The percentage array must be at least as long as the views array or indexing throws.
            // Row weights are used as given, without clamping.
            for (int i = 0; i < views.Length; i++)
            {
                ctrl.Cells.Add(new GridCell(i, 0, views[i].ContentFactory));
                // Row heights must add up to 100 for the splitter to be adjustable, as the
                // parameter comment says.
                ctrl.Rows.Add(new GridRowDefinition(percentage[i]));
            }

            //Set ContentFactory
            compView.ContentFactory = new ContentFactory(new ContentCtor(delegate(object owner, object obj)
            {
                return ctrl;
            }
            ));

            //Add view to the app builder
            Context.ApplicationBuilderService.AddView(compView);

            return ctrl;
        }

        /// <summary>
        /// Create a <see cref="View"/> containing an <see cref="ITopicsControl"/>
        /// </summary>
        /// <param name="id">Id of the <see cref="View"/></param>
        /// <param name="groups">A collection of groups to populate the <see cref="ITopicsControl"/>'s automatic filter</param>
        /// <returns>The <see cref="View"/> that was created and registered</returns>
        public static View CreateTopicsView(object id, params TopicGroup[] groups)
        {
            //Create the view definition for the application builder
            View view = Context.ApplicationBuilderService.CreateView(id);

            //Set ContentFactory
            view.ContentFactory = CreateTopicsControl(groups);

            //Add view to the app builder
            Context.ApplicationBuilderService.AddView(view);

            //return the view; useful is you need to manipulate it in
            // some way later
            return view;
        }

        /// <summary>
        /// Create a <see cref="TopicGroup"/> to add to a topics listing
        /// </summary>
        /// <param name="id">Id of the <see cref="TopicGroup"/> and the category of <see cref="Topic"/>'s associated</param>
        /// <param name="text">The text to use as a <see cref="TopicGroup"/> to add to a topics listing</param>
        /// <returns></returns>
        public static TopicGroup CreateTopicGroup(object id, string text)
        {
            // let application builder service get this group for us
            return Context.ApplicationBuilderService.GetOrAddTopicGroup(id, text, text);
        }

        /// <summary>
        /// Create a <see cref="Topic"/> to add to a topics listing
        /// </summary>
        /// <typeparam name="TView"><see cref="IView"/> for the associated <see cref="Topic"/></typeparam>
        /// <param name="id">Id of the <see cref="Topic"/></param>
        /// <param name="text">The text to appear on the topic</param>
        /// <param name="group">The optional <see cref="TopicGroup"/> to add the topic to (null if none)</param>
        /// <param name="viewCtor">The optional constructor for the <see cref="IView"/> (null for default)</param>
        /// <returns></returns>
        public static Topic CreateTopic<TView>(object id, string text, TopicGroup group, ViewCtor viewCtor) where TView : class, IPresenterFactory
        {
            //Register corresponding view
            ViewRegistrar.Register<TView>(viewCtor);

            //Create the topic definition for the application builder
            Topic topic = Context.ApplicationBuilderService.CreateTopic(id, text, text, group);

            //Set ContentFactory
            topic.ContentFactory = new ContentFactory<TView>();

            //Add the topic to the app builder
            Context.ApplicationBuilderService.AddTopic(topic);

            return topic;
        }

        /// <summary>
        /// Create a <see cref="Topic"/> to add to a topics listing and creates an <see cref="IPresenter"/>
        /// </summary>
        /// <typeparam name="TView"><see cref="IView"/> for the associated <see cref="Topic"/></typeparam>
        /// <param name="id">Id of the <see cref="Topic"/></param>
        /// <param name="text">The text to appear on the topic</param>
        /// <param name="group">The optional <see cref="TopicGroup"/> to add the topic to (null if none)</param>
        /// <param name="viewCtor">The optional constructor for the <see cref="IView"/> (null for default)</param>
        /// <param name="presenterCtor">The optional constructor for the <see cref="IPresenter"/> (null for default)</param>
        /// <param name="serviceModelCtor">The optional constructor and reference to the <see cref="IServiceModel"/> for your view and presenter to use (null for default)</param>
        /// <returns>The <see cref="Topic"/> that was created and registered</returns>
        public static Topic CreateTopic<TView>(object id, string text, TopicGroup group, ViewCtor viewCtor, PresenterCtor presenterCtor, ServiceModelCtor serviceModelCtor) where TView : class
        {
            //Register corresponding view
            ViewRegistrar.Register<TView>(viewCtor, presenterCtor, serviceModelCtor);

            //Create the topic definition for the application builder
            Topic topic = Context.ApplicationBuilderService.CreateTopic(id, text, text, group);

            //Set ContentFactory
            topic.ContentFactory = new ContentFactory<TView>();

            //Add the topic to the app builder
            Context.ApplicationBuilderService.AddTopic(topic);

            return topic;
        }

        /// <summary>
        /// Create a <see cref="MenuItem"/> for a toolbar with a toggle type
        /// </summary>
        /// <param name="id">Id of the <see cref="MenuItem"/></param>
        /// <param name="startText">Text when the menu item is not toggled</param>
        /// <param name="stopText">Text when the menu item is toggled</param>
        /// <param name="clickHandler">Method to run when this menu item is selected (null if none)</param>
        /// <returns>The <see cref="MenuItem"/> that was created and registered</returns>
        public static MenuItem CreateStartMenuItem(object id, string startText, string stopText, EventHandler clickHandler)
        {
            // Start items always go into the "MnuStart" collection as top-level toggles with no
            // image.
            MenuItem mi = CreateMenuItem("MnuStart", id, null, MenuItemType.Toggle, startText, null, clickHandler);
            mi.TextToggled = stopText;

            return mi;
        }

        /// <summary>
        /// Create a <see cref="MenuItem"/> for a toolbar with a command type
        /// </summary>
        /// <param name="id">Id of the <see cref="MenuItem"/></param>
        /// <param name="image">The image to display in the <see cref="MenuItem"/></param>
        /// <param name="text">The text to display in the <see cref="MenuItem"/></param>
        /// <param name="clickHandler">Method to run when this menu item is selected</param>
        /// <returns>The <see cref="MenuItem"/> that was created and registered</returns>
        public static MenuItem CreateToolbarMenuItem(object id, object image, string text, EventHandler clickHandler)
        {
            return CreateMenuItem("MnuTbar", id, null, MenuItemType.Command, text, image, clickHandler);
        }

        /// <summary>
        /// Create a <see cref="MenuItem"/> for a toolbar with a command type
        /// </summary>
        /// <param name="id">Id of the <see cref="MenuItem"/></param>
        /// <param name="image">The image to display in the <see cref="MenuItem"/></param>
        /// <param name="clickHandler">Method to run when this menu item is selected</param>
        /// <returns>The <see cref="MenuItem"/> that was created and registered</returns>
        public static MenuItem CreateToolbarMenuItem(object id, object image, EventHandler clickHandler)
        {
            return CreateMenuItem("MnuTbar", id, null, MenuItemType.Command, null, image, clickHandler);
        }

        /// <summary>
        /// Create a <see cref="MenuItem"/> for a toolbar with a toggle type
        /// </summary>
        /// <param name="id">Id of the <see cref="MenuItem"/></param>
        /// <param name="image">The image to display in the <see cref="MenuItem"/> when toggled off</param>
        /// <param name="imageToggled">The image to display in the <see cref="MenuItem"/> when toggled on</param>
        /// <param name="text">The text to display in the <see cref="MenuItem"/></param>
        /// <param name="clickHandler">Method to run when this menu item is selected</param>
        /// <returns>The <see cref="MenuItem"/> that was created and registered</returns>
        public static MenuItem CreateToggleToolbarMenuItem(object id, object image, object imageToggled, string text, EventHandler clickHandler)
        {
            MenuItem mi = CreateMenuItem("MnuTbar", id, null, MenuItemType.Toggle, text, image, clickHandler);
            mi.ImageToggled = imageToggled;

            return mi;
        }

        /// <summary>
        /// Create a <see cref="MenuItem"/> for a toolbar with a toggle type
        /// </summary>
        /// <param name="id">Id of the <see cref="MenuItem"/></param>
        /// <param name="image">The image to display in the <see cref="MenuItem"/> when toggled off</param>
        /// <param name="imageToggled">The image to display in the <see cref="MenuItem"/> when toggled on</param>
        /// <param name="clickHandler">Method to run when this menu item is selected</param>
        /// <returns>The <see cref="MenuItem"/> that was created and registered</returns>
        public static MenuItem CreateToggleToolbarMenuItem(object id, object image, object imageToggled, EventHandler clickHandler)
        {
            // The item is created as a toggle, so the toggled image is shown when it is toggled on.
            MenuItem mi = CreateMenuItem("MnuTbar", id, null, MenuItemType.Toggle, null, image, clickHandler);
            mi.ImageToggled = imageToggled;

            return mi;
        }

        /// <summary>
        /// Create a <see cref="MenuItem"/> with a toggle type
        /// </summary>
        /// <param name="id">Id of the <see cref="MenuItem"/></param>
        /// <param name="parent">Parent <see cref="MenuItem"/> (null if top level)</param>
        /// <param name="text">Text to display in the <see cref="MenuItem"/> if it has no <see cref="MenuItem.Image"/></param>
        /// <param name="clickHandler">Method to run when this menu item is selected</param>
        /// <returns>The <see cref="MenuItem"/> that was created and registered</returns>
        public static MenuItem CreateToggleMenuItem(object id, MenuItem parent, string text, EventHandler clickHandler)
        {
            return CreateMenuItem("MnuMain", id, parent, MenuItemType.Toggle, text, null, clickHandler);
        }

        /// <summary>
        /// Create a <see cref="MenuItem"/> with a command type
        /// </summary>
        /// <param name="id">Id of the <see cref="MenuItem"/></param>
        /// <param name="parent">Parent <see cref="MenuItem"/> (null if top level)</param>
        /// <param name="text">Text to display in the <see cref="MenuItem"/> if it has no <see cref="MenuItem.Image"/></param>
        /// <param name="clickHandler">Method to run when this menu item is selected</param>
        /// <returns>The <see cref="MenuItem"/> that was created and registered</returns>
        public static MenuItem CreateMenuItem(object id, MenuItem parent, string text, EventHandler clickHandler)
        {
            return CreateMenuItem("MnuMain", id, parent, MenuItemType.Command, text, null, clickHandler);
        }

        /// <summary>
        /// Create a <see cref="MenuItem"/>
        /// </summary>
        /// <param name="menuId">Id of the collection this <see cref="MenuItem"/> should be added to</param>
        /// <param name="id">Id of the <see cref="MenuItem"/></param>
        /// <param name="parent">Parent <see cref="MenuItem"/> (null if top level)</param>
        /// <param name="type">Type of <see cref="MenuItem"/></param>
        /// <param name="text">Text to display in the <see cref="MenuItem"/> if it has no <see cref="MenuItem.Image"/></param>
        /// <param name="image">Optional image to display in the <see cref="MenuItem"/> (null if none)</param>
        /// <param name="clickHandler">Method to run when this menu item is selected (null if none)</param>
        /// <returns>The <see cref="MenuItem"/> that was created and registered</returns>
        public static MenuItem CreateMenuItem(object menuId, object id, MenuItem parent, MenuItemType type, string text, object image, EventHandler clickHandler)
        {
            // The toggled text is the same as the normal text.
            return CreateMenuItem(menuId, id, parent, type, text, text, image, clickHandler);
        }

        /// <summary>
        /// Create a <see cref="MenuItem"/>
        /// </summary>
        /// <param name="menuId">Id of the collection this <see cref="MenuItem"/> should be added to</param>
        /// <param name="id">Id of the <see cref="MenuItem"/></param>
        /// <param name="parent">Parent <see cref="MenuItem"/> (null if top level)</param>
        /// <param name="type">Type of <see cref="MenuItem"/></param>
        /// <param name="text">Text to display in the <see cref="MenuItem"/> if it has no <see cref="MenuItem.Image"/></param>
        /// <param name="textToggled">Alternate Text to display in the <see cref="MenuItem"/> if it has no <see cref="MenuItem.Image"/> when toggled</param>
        /// <param name="image">Optional image to display in the <see cref="MenuItem"/> (null if none)</param>
        /// <param name="clickHandler">Method to run when this menu item is selected (null if none)</param>
        /// <returns>The <see cref="MenuItem"/> that was created and registered</returns>
        public static MenuItem CreateMenuItem(object menuId, object id, MenuItem parent, MenuItemType type, string text, string textToggled, object image, EventHandler clickHandler)
        {
            //Create the menu item definition for the application builder
            MenuItem menuItem = Context.ApplicationBuilderService.CreateMenuItem(menuId, id, parent, type);

            //pure logic in case consructor doesn't force a non-null text
            menuItem.Text = text ?? string.Empty;

            //pure logic in case consructor doesn't force a non-null text
            menuItem.TextToggled = textToggled ?? string.Empty;

            //optional
            if (image != null)
            {
                menuItem.Image = image;
            }

            //optional
            if (clickHandler != null)
            {
                menuItem.Click += clickHandler;
            }

            //Add the menu item to the app builder
            Context.ApplicationBuilderService.AddMenuItem(menuItem);

            return menuItem;
        }

        /// <summary>
        /// Create a <see cref="StatusItem"/> with corresponding <see cref="View"/>
        /// </summary>
        /// <typeparam name="TView"><see cref="IView"/> for the associated <see cref="StatusItem"/></typeparam>
        /// <param name="id">Id of the <see cref="StatusItem"/></param>
        /// <param name="ctor">Optional constructor for the <see cref="IView"/> type</param>
        /// <returns>The <see cref="StatusItem"/> that was created and registered</returns>
        public static StatusItem CreateStatusItem<TView>(object id, ViewCtor ctor) where TView : class, IPresenterFactory
        {
            //Register corresponding view
            ViewRegistrar.Register<TView>(ctor);

            //create a new StatusItem
            StatusItem statusItem = Context.ApplicationBuilderService.CreateStatusItem(id, "StsPnlInfo1", new ContentFactory<TView>());

            //Add the status item to the app builder
            Context.ApplicationBuilderService.AddStatusItem(statusItem);

            return statusItem;
        }

        /// <summary>
        /// Create a <see cref="StatusItem"/> with corresponding <see cref="View"/> and <see cref="Presenter"/>
        /// </summary>
        /// <typeparam name="TView"><see cref="IView"/> for the associated <see cref="StatusItem"/></typeparam>
        /// <typeparam name="TPresenter"><see cref="IPresenter"/> for the associated <see cref="StatusItem"/></typeparam>
        /// <param name="id">Id of the <see cref="StatusItem"/></param>
        /// <param name="viewCtor">The optional constructor for the <see cref="IView"/> type (null for default)</param>
        /// <param name="presenterCtor">The optional constructor for the <see cref="IPresenter"/> type (null for default)</param>
        /// <returns>The <see cref="StatusItem"/> that was created and registered</returns>
        public static StatusItem CreateStatusItem<TView, TPresenter>(object id, ViewCtor viewCtor, PresenterCtor presenterCtor) where TView : class where TPresenter : IPresenter
        {
            //Register corresponding view and presenter
            ViewRegistrar.Register<TView>(viewCtor);
            // Both registrations happen before the status item is created, so the content factory
            // can resolve them.
            PresenterRegistrar.Register<TPresenter>(presenterCtor);
            
            //create a new StatusItem
            StatusItem statusItem = Context.ApplicationBuilderService.CreateStatusItem(id, "StsPnlInfo1", new ContentPresenterFactory<TView, TPresenter>());

            //Add the status item to the app builder
            Context.ApplicationBuilderService.AddStatusItem(statusItem);

            return statusItem;
        }

        /// <summary>
        /// Create an <see cref="IContentFactory"/> that when resolved, returns a horizontal <see cref="IGridControl"/> with the indicated cells
        /// </summary>
        /// <param name="cells">Cells to include in the horizontal <see cref="IGridControl"/></param>
        /// <returns>ContentFactory that when resolved, returns a <see cref="IGridControl"/> instance</returns>
        public static IContentFactory CreateHorizontalGridControl(params IContentFactory[] cells)
        {
            // A null array throws NullReferenceException here, not ArgumentException.
            if (cells.Length < 1)
            {
                throw new ArgumentException("Cells specification is invalid");
            }
            return new ContentFactory(delegate(object owner, object id)
            {
                IGridControl ctrl = ViewRegistrar.Create<IGridControl>();
                for (int cellIdx = 0; cellIdx < cells.Length; cellIdx++)
                {
                    // Cells run left to right in row 0.
                    ctrl.Cells.Add(new GridCell(0, cellIdx, cells[cellIdx]));
                }

                return ctrl;
            });
        }

        /// <summary>
        /// Create an <see cref="IContentFactory"/> that when resolved, returns a vertical <see cref="IGridControl"/> with the indicated cells
        /// </summary>
        /// <param name="cells">Cells to include in the vertical <see cref="IGridControl"/></param>
        /// <returns>ContentFactory that when resolved, returns a <see cref="IGridControl"/> instance</returns>
        public static IContentFactory CreateVerticalGridControl(params IContentFactory[] cells)
        {
            if (cells.Length < 1)
            {
                throw new ArgumentException("Cells specification is invalid");
            }
            return new ContentFactory(delegate(object owner, object id)
            {
                IGridControl ctrl = ViewRegistrar.Create<IGridControl>();
                for (int cellIdx = 0; cellIdx < cells.Length; cellIdx++)
                {
                    // Cells run top to bottom in column 0.
                    ctrl.Cells.Add(new GridCell(cellIdx, 0, cells[cellIdx]));
                }

                return ctrl;
            });
        }

        /// <summary>
        /// Create an <see cref="IContentFactory"/> that when resolved, returns a 2D <see cref="IGridControl"/> with the indicated cells
        /// </summary>
        /// <param name="rows">How many rows to make in the <see cref="IGridControl"/></param>
        /// <param name="columns">How many columns to make in the <see cref="IGridControl"/></param>
        /// <param name="cells">Cells to include in the 2D<see cref="IGridControl"/>, row-by-row (rows * columns)</param>
        /// <returns>ContentFactory that when resolved, returns a <see cref="IGridControl"/> instance</returns>
        public static IContentFactory CreateFullGridControl(int rows, int columns, params IContentFactory[] cells)
        {
            // An overflowing or negative product fails the check below. Extra cells beyond rows
            // times columns are ignored.
            int count = rows * columns;
            if ((count < 1) || (count > cells.Length))
            {
                throw new ArgumentException("Cells specification is invalid");
            }
            return new ContentFactory(delegate(object owner, object id)
            {
                IGridControl ctrl = ViewRegistrar.Create<IGridControl>();
                int cellIdx = 0;
                for (int rowIdx = 0; rowIdx < rows; rowIdx++)
                {
                    for (int colIdx = 0; colIdx < columns; colIdx++)
                    {
                        // The cells are taken row by row: with 2 rows and 3 columns, cells 0 to 2
                        // fill row 0 and cells 3 to 5 fill row 1.
                        ctrl.Cells.Add(new GridCell(rowIdx, colIdx, cells[cellIdx++]));
                    }
                }

                return ctrl;
            });
        }

        /// <summary>
        /// Create an <see cref="IContentFactory"/> that when resolved, returns an <see cref="ITopicsControl"/>
        /// </summary>
        /// <param name="groups">Top-level groups to filter by</param>
        /// <returns>ContentFactory that when resolved, returns a <see cref="ITopicsControl"/> instance</returns>
        public static IContentFactory CreateTopicsControl(params TopicGroup[] groups)
        {
            return new ContentFactory(delegate(object owner, object id)
            {
                ITopicsControl view = ViewRegistrar.Create<ITopicsControl>();
                // Each resolution gets a new control, filtered by the same group array captured at
                // creation.
                view.TopicGroupFilter.AddRange(groups);

                return view;
            });
        }

        /// <summary>
        /// Create an <see cref="IContentFactory"/> that when resolved, returns an <see cref="ITopicsControl"/>
        /// </summary>
        /// <param name="topics">Top-level topics to filter by</param>
        /// <returns>ContentFactory that when resolved, returns a <see cref="ITopicsControl"/> instance</returns>
        public static IContentFactory CreateTopicsControl(params Topic[] topics)
        {
            return new ContentFactory(delegate(object owner, object id)
            {
                ITopicsControl view = ViewRegistrar.Create<ITopicsControl>();
                view.TopicFilter.AddRange(topics);

                return view;
            });
        }

        /// <summary>
        /// Create an <see cref="IContentFactory"/> that when resolved, returns an <see cref="ITopicsControl"/>
        /// </summary>
        /// <returns>ContentFactory that when resolved, returns a <see cref="ITopicsControl"/> instance</returns>
        public static IContentFactory CreateTopicsControl()
        {
            return new ContentFactory(delegate(object owner, object id)
            {
                return ViewRegistrar.Create<ITopicsControl>();
            });
        }
    }
}
