namespace Ralsanex.Cfw.UI
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	///<summary>
	///Repository of Views and default one
	///
	///The UIViewManagerRepository maintains a collection of Views.  One View can be registered
	///as the current view.  The CURRENT view is the one that responds to the keys (as well as
	///its computers).  Also note that each View may have one or more Menu Managers.  Because
	///the View itself is responsible for handling the keys, and since a View may have more than one
	///Menu Manager, only one of the Menu Managers will be registered (that provides the link between
	///keys and a Menu Manager operation).
	///</summary>
	public sealed class UIViewManagerRepository: ContextElement
	{
		private readonly IContext context;
		private const string ContextElementKey = "__Ralsanex.Cfw.UI.UIViewManagerRepository|";
		private readonly List<UIView> registeredViews = new List<UIView>();
		private readonly Dictionary<string, UIView> viewById = new Dictionary<string, UIView>();
		private UIView defaultView;
		
		#region Constructor
		private UIViewManagerRepository(IContext context)
		{
			this.context = context;
		}
		
		///<summary>
		///Registers an instance of this object in the <paramref name="context"/>
		///</summary>
		public static UIViewManagerRepository Register(IContext context)
		{
			if (context == null) 
				throw new ArgumentNullException("context");
					
			// The repository is built on the UIContext found above the passed context, so Context
			// is that UIContext, not necessarily the argument.
			return Install<UIViewManagerRepository, UIContext>(ContextElementKey, context,
				delegate { return new UIViewManagerRepository(context.Get<UIContext>()); });
		}
		
		///<summary>
		///Returns the instance of this object registered in the <paramref name="context"/>.
		///This method returns null if there is no such instance.
		///</summary>
		public static UIViewManagerRepository Get(IContext context)
		{
			if (context == null) 
				throw new ArgumentNullException("context");
			
			// Returns null when no repository was installed.
			return Get<UIViewManagerRepository,UIContext>(ContextElementKey, context);
		}
		#endregion

		#region Public Members
		///<summary>
		///The Context attached to this UIViewManagerRepository.  
		///
		///Expect to see one instance of the repository per UIContext (in the
		///current Cfw implementation).
		///</summary>
		public IContext Context { get { return this.context; } }
		
		///<summary>
		///How many Views are currently registered
		///
		///Each View is to destinguish more than one view from which the UI could be receiving input.
		///</summary>
		public ReadOnlyCollection<UIView> Views { get { return new ReadOnlyCollection<UIView>(this.registeredViews); } }
		
		///<summary>Adds a UIView to the repository</summary>
		public void AddView(UIView uiView)
		{
			if (uiView == null) throw new ArgumentNullException("uiView");
			// Changes are serialized on the instance, and the events are raised while the lock is
			// still held.
			lock (this)
			{
				// View ids must be unique; a duplicate throws before any state changes.
				if (this.viewById.ContainsKey(uiView.Id))
					throw new ArgumentException("View Id already registered");
				this.registeredViews.Add(uiView);
				this.viewById.Add(uiView.Id, uiView);
				// The first view added becomes the default.
				if (this.defaultView == null)
					this.defaultView = uiView;
				if (this.OnViewAdded != null)
					this.OnViewAdded(this, new UIEventArgs(this.context, uiView.Window, uiView));
			}
		}
		
		///<summary>Removes a UIView from the repository.</summary>
		public void RemoveView(UIView uiView)
		{
			if (uiView == null) throw new ArgumentNullException("uiView");
			lock (this)
			{
				if (!this.viewById.ContainsKey(uiView.Id))
					throw new ArgumentException("View Id not registered");
				// The default view cannot be removed, so another view must be made default first.
				// As a result, once any view exists, the last remaining one can never be removed.
				if (this.defaultView == uiView)
					throw new ArgumentException("Cannot remove a default view");
				// Copied first so unregistering does not change the collection being iterated.
				List<UIManager> managers = new List<UIManager>(uiView.Managers);
				foreach (UIManager manager in managers)
				{
					uiView.UnregisterManager(manager);
				}
				// Managers removed with their view raise no OnManagerRemoved; only OnViewRemoved
				// is raised.
				this.viewById.Remove(uiView.Id);
				this.registeredViews.Remove(uiView);
				if (this.OnViewRemoved != null)
					this.OnViewRemoved(this, new UIEventArgs(this.context, uiView.Window, uiView));
			}
		}
		
		///<summary>
		///Adds a UIManager to the view with specified Id
		///</summary>
		public void AddManager(UIManager manager, string viewId)
		{
			if (manager == null) throw new ArgumentNullException("manager");
			lock (this)
			{
				// A null viewId throws ArgumentNullException from the dictionary.
				if (!this.viewById.ContainsKey(viewId))
					throw new ArgumentException("viewId not registered");
				
				UIView uiView = this.viewById[viewId];
				uiView.RegisterManager(manager);
				if (this.OnManagerAdded != null)
					this.OnManagerAdded(this, new UIEventArgs(this.context, uiView.Window, uiView, manager));
			}
		}
		
		///<summary>
		///Removes a UIManager from the view it is in
		///</summary>
		public void RemoveManager(UIManager manager)
		{
			if (manager == null) throw new ArgumentNullException("manager");
			lock (this)
			{
				// Searches every view and takes the first that holds this manager.
				UIView uiView = this.GetViewByManager(manager);
				if (uiView == null)
					throw new ArgumentException("Manager not registered");
				uiView.UnregisterManager(manager);
				if (this.OnManagerRemoved != null)
					this.OnManagerRemoved(this, new UIEventArgs(this.context, uiView.Window, uiView, manager));
			}
		}
		
		///<summary>Default view - maintained for Framework internal purposes</summary>
		public UIView DefaultView 
		{ 
			get { return this.defaultView; }
			set 
			{
				// The new default must already be registered.
				if (value == null) throw new ArgumentNullException("value");
				if (!this.viewById.ContainsKey(value.Id))
					throw new ArgumentException("View not registered");
				this.defaultView = value;
			}
		}
		
		///<summary>Returns the UIView object by its Id, or null if not registered</summary>
		public UIView GetViewById(string viewId)
		{
			UIView result;
			// Returns null when the id is unknown; a null id throws ArgumentNullException.
			this.viewById.TryGetValue(viewId, out result);
			return result;
		}
		
		///<summary>
		///Returns a <see cref="UIView"/> that matches (assignable to) the template parameter, or null if not found
		///</summary>
		internal ViewType GetView<ViewType>()
			where ViewType: UIView
		{
			// Returns the first view in registration order that is assignable, so asking for a
			// base type can return a subclass.
			foreach (UIView registeredView in this.registeredViews)
			{
				ViewType superView = registeredView as ViewType;
				if (superView != null)
					return superView;
			}
			return null;
		}
		
		///<summary>
		///Returns the <see cref="UIView"/> that contains a manager, or null if not found
		///</summary>
		internal UIView GetViewByManager(UIManager manager)
		{
			foreach (UIView registeredView in this.registeredViews)
			{
				if (registeredView.Managers.Contains(manager))
					return registeredView;
			}
			return null;
		}
		
		///<summary>
		///Returns the <see cref="UIManager"/> with the given id, or null if not found
		///</summary>
		public UIManager GetManagerById(string managerId)
		{
			// Ids are compared with ==; the first match is taken in view order, then manager
			// order.
			foreach (UIView registeredView in this.registeredViews)
			{
				foreach (UIManager manager in registeredView.Managers)
				{
					if (manager.Id == managerId)
						return manager;
				}
			}
			return null;
		}

		///<summary>
		///Event raised when a view is registered
		///</summary>
		public event EventHandler<UIEventArgs> OnViewAdded;
		
		///<summary>
		///Event raised when a view is unregistered
		///</summary>
		public event EventHandler<UIEventArgs> OnViewRemoved;
		
		///<summary>
		///Event raised when a manager is registered in a view
		///</summary>
		public event EventHandler<UIEventArgs> OnManagerAdded;
		
		///<summary>
		///Event raised when a manager is unregistered from a view
		///</summary>
		public event EventHandler<UIEventArgs> OnManagerRemoved;
	}
	#endregion
}
