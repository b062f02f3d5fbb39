/*
 * A view with an id and a window keeps the UIManagers attached to it and raises open and close
 * events. The repository calls NotifyOpen and NotifyClose and acts as the event sender. The static
 * FindView overloads look up views through UIViewManagerRepository.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Cfw.UI
{
  public abstract class UIView
  {
    private String id;
    private IUIWindow window;
    private List<UIManager> managers = new List<UIManager>();

    protected UIView(String id, IUIWindow window)
    {
      this.id = id;
      this.window = window;
    }

    public String Id { get { return id; } }

    public IUIWindow Window { get { return window; } }

    /// <summary>
    /// Wraps the live list, so callers cannot change it but do see later registrations.
    /// </summary>
    public ReadOnlyCollection<UIManager> Managers { get { return new ReadOnlyCollection<UIManager>(managers); } }

    public event EventHandler<UIEventArgs> OnViewOpen;

    public event EventHandler<UIEventArgs> OnViewClose;

    internal void RegisterManager(UIManager manager)
    {
      if (manager == null) { throw new ArgumentNullException("manager"); }

      // Duplicates are rejected, so each manager appears in the list at most once.
      if (managers.Contains(manager)) { throw new ArgumentException("Manager already registered"); }

      managers.Add(manager);

      SetManagerViewAssociation(manager, true);
    }

    internal void UnregisterManager(UIManager manager)
    {
      if (manager == null) { throw new ArgumentNullException("manager"); }

      if (managers.Contains(manager) == false) { throw new ArgumentException("Manager not registered"); }

      // The association is cleared while the manager is still listed, the reverse of the order
      // used when registering.
      SetManagerViewAssociation(manager, false);

      managers.Remove(manager);
    }

    /// <summary>
    /// Overridable hook; by default it passes this view and the flag to the manager's own
    /// association method.
    /// </summary>
    protected virtual void SetManagerViewAssociation(UIManager manager, bool activate)
    {
      manager.SetManagerViewAssociation(this, activate);
    }

    public static UIView FindView(IContext context, String viewId)
    {
      return UIViewManagerRepository.Get(context).GetViewById(viewId);
    }

    public static UIView FindView(IContext context, UIManager manager)
    {
      return UIViewManagerRepository.Get(context).GetViewByManager(manager);
    }

    internal void NotifyClose(UIViewManagerRepository repository)
    {
      if (repository == null) { throw new ArgumentNullException("repository"); }

      // Raised only when there are subscribers; the repository is the sender, and its Context goes
      // into the event args.
      if (OnViewClose != null)
      {
        OnViewClose(
          repository,
          new UIEventArgs(repository.Context, window, this));
      }
    }

    internal void NotifyOpen(UIViewManagerRepository repository)
    {
      if (repository == null) { throw new ArgumentNullException("repository"); }

      if (OnViewOpen != null)
      {
        OnViewOpen(
          repository,
          new UIEventArgs(repository.Context, window, this));
      }
    }
  }
}
