/*
 * Keeps content objects for one owner under ids, in insertion order, each with an optional
 * presenter, and drives the presenters' lifecycle. Add builds content from a factory when given
 * one and picks a presenter from several sources. It then replaces any entry with the same id and
 * attaches the presenter and loads its model. Remove, Clear and UpdateModel can push view state
 * into models first and keep entries when validation or the update fails. Dispose, also reached
 * from the finalizer, detaches every presenter once.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog
{
  /// <summary>
  /// MvpManager
  /// </summary>
  public class MvpManager : IDisposable
  {
    private readonly object owner;
    /// <summary>
    /// Taken around bulk changes to the three collections; lookups and Validate read them without
    /// it.
    /// </summary>
    private readonly object synchRoot = new object();
    /// <summary>
    /// Gives insertion order for the indexer and all loops; both dictionaries are keyed by the same
    /// ids.
    /// </summary>
    private readonly List<object> ids = new List<object>();
    private readonly Dictionary<object,object> contentById =
      new Dictionary<object,object>();
    private readonly Dictionary<object,IPresenter> presenterById =
      new Dictionary<object,IPresenter>();
    private bool disposed;

    public MvpManager(object owner)
    {
      this.owner = owner;
    }

    ~MvpManager()
    {
      if (!disposed)
      {
        Dispose();
      }
    }

    /// <summary>
    /// disposed is set first so repeat calls do nothing; the collections are left filled.
    /// </summary>
    public void Dispose()
    {
      if (!disposed)
      {
        disposed = true;
        Dictionary<object,IPresenter> dictionary = presenterById;
        if (dictionary != null)
        {
          foreach (IPresenter presenter in dictionary.Values)
          {
            if (presenter != null)
            {
              presenter.Detach();
            }
          }
        }
      }
    }

    public object Owner
    {
      get { return owner; }
    }

    public int Count
    {
      get { return ids.Count; }
    }

    public bool ContainsId(object id)
    {
      return contentById.ContainsKey(id);
    }

    /// <summary>
    /// Linear search by reference; returns the earliest-added id holding that exact object, or
    /// null.
    /// </summary>
    public object GetContentId(object content)
    {
      foreach (object id in ids)
      {
        if (contentById[id] == content)
        {
          return id;
        }
      }
      return null;
    }

    public object Add(IContentFactory contentFactory, object id)
    {
      return Add(contentFactory, id, null);
    }

    public object Add(object content, object id)
    {
      return Add(content, id, null);
    }

    /// <summary>
    /// Presenter sources are tried in this order: the argument, the content factory, a ctor
    /// registered with ViewRegistrar for the content's type, the content as a presenter factory,
    /// and last a client-window presenter when the owner is an IClientWindow. The ViewRegistrar
    /// ctor gets one service model when a model ctor exists, else none. Null content adds nothing
    /// and returns null.
    /// </summary>
    public object Add(object content, object id, IPresenter presenter)
    {
      object result = content;
      if (result != null)
      {
        IClientWindow window = Owner as IClientWindow;

        IContentFactory fc = content as IContentFactory;
        if (fc != null)
        {
          result = fc.CreateContent(owner, id);
          if (presenter == null)
          {
            IPresenterFactory pf = fc as IPresenterFactory;
            if (pf != null)
            {
              presenter = pf.CreatePresenter(result);
            }
          }
        }
        if (presenter == null)
        {
          PresenterCtor mi = ViewRegistrar.GetPresenterCtor(result.GetType());
          ServiceModelCtor ctor =
            ViewRegistrar.GetServiceModelsCtor(result.GetType());
          object[] serviceModels = new object[] {};
          if (ctor != null)
          {
            serviceModels = new object[] { ctor() };
          }
          if (mi != null)
          {
            presenter = mi(result, serviceModels);
          }
          if (presenter == null)
          {
            IPresenterFactory pf = result as IPresenterFactory;
            if (pf != null)
            {
              presenter = pf.CreatePresenter(result);
            }
            if (presenter == null)
            {
              if (window != null)
              {
                presenter =
                  PresenterRegistrar.Create<IClientWindowPresenter>(result);
              }
            }
          }
        }
        // An existing id is removed without updating its model, so re-adding an id replaces its
        // entry and moves it to the end of the order.
        if (contentById.ContainsKey(id))
        {
          Remove(id, false);
        }
        lock (synchRoot)
        {
          ids.Add(id);
          contentById[id] = result;
          presenterById[id] = presenter;
        }
        if (presenter != null)
        {
          if (window != null)
          {
            IClientWindowPresenter p =
              presenter as IClientWindowPresenter;
            if (p != null)
            {
              p.ClientWindow = window;
            }
          }
          presenter.Attach();
          presenter.LoadModel();
        }
      }
      return result;
    }

    public object Get(object id)
    {
      if (id == null)
      {
        throw new ArgumentNullException();
      }
      object result;
      contentById.TryGetValue(id, out result);
      return result;
    }

    public IPresenter GetPresenter(object id)
    {
      if (id == null)
      {
        throw new ArgumentNullException();
      }
      IPresenter result;
      presenterById.TryGetValue(id, out result);
      return result;
    }

    /// <summary>
    /// Indexes by insertion order: after Add(a,1), Add(b,2), Add(c,1), index 0 is b and index 1 is
    /// c.
    /// </summary>
    public object this[int index]
    {
      get
      {
        if (index < 0 || index >= ids.Count)
          throw new IndexOutOfRangeException();
        return contentById[ids[index]];
      }
    }

    /// <summary>
    /// With updateModel, the entry stays unless its presenter both validates and updates its model;
    /// without it the presenter is detached unconditionally. Entries with a null presenter are
    /// always removable, and an unknown id returns false.
    /// </summary>
    public bool Remove(object id, bool updateModel)
    {
      bool result = false;
      IPresenter presenter;
      if (presenterById.TryGetValue(id, out presenter))
      {
        if (presenter == null)
        {
          result = true;
        }
        else if (updateModel)
        {
          if (presenter.Validate())
          {
            if (presenter.UpdateModel())
            {
              presenter.Detach();
              result = true;
            }
          }
        }
        else
        {
          presenter.Detach();
          result = true;
        }
      }
      if (result)
      {
        lock (synchRoot)
        {
          presenterById.Remove(id);
          contentById.Remove(id);
          ids.Remove(id);
        }
      }
      return result;
    }

    /// <summary>
    /// Uses &amp; rather than &amp;&amp; so every presenter's Validate runs even after an earlier
    /// one returns false.
    /// </summary>
    public bool Validate()
    {
      bool result = true;
      foreach (object id in ids)
      {
        IPresenter presenter = presenterById[id];
        if (presenter != null)
        {
          result = (presenter.Validate() & result);
        }
      }
      return result;
    }

    public bool UpdateModel()
    {
      return UpdateModel(true);
    }

    /// <summary>
    /// Validates every presenter first and updates none if any fail; updates then run in order and
    /// stop at the first false, leaving earlier models already updated.
    /// </summary>
    public bool UpdateModel(bool validate)
    {
      bool result = true;
      if (validate)
      {
        foreach (object id in ids)
        {
          IPresenter presenter = presenterById[id];
          if (presenter != null)
          {
            result = (presenter.Validate() & result);
          }
        }
      }
      if (result)
      {
        foreach (object id in ids)
        {
          IPresenter presenter = presenterById[id];
          if (presenter != null)
          {
            if (!(result &= presenter.UpdateModel()))
            {
              break;
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// With updateModel, a failed update leaves everything in place; otherwise each presenter is
    /// detached and all three collections emptied.
    /// </summary>
    public bool Clear(bool updateModel)
    {
      bool result = true;
      if (updateModel)
      {
        result = UpdateModel();
      }
      lock (synchRoot)
      {
        if (result)
        {
          foreach (object id in ids)
          {
            IPresenter presenter = presenterById[id];
            if (presenter != null)
            {
              presenter.Detach();
            }
          }
          ids.Clear();
          contentById.Clear();
          presenterById.Clear();
        }
      }
      return result;
    }

    /// <summary>
    /// Re-attaches and reloads each stored presenter, pairing with DetachPresenters; the entries
    /// themselves are unchanged.
    /// </summary>
    public void AttachPresenters()
    {
      lock (synchRoot)
      {
        foreach (object id in ids)
        {
          IPresenter presenter = presenterById[id];
          if (presenter != null)
          {
            presenter.Attach();
            presenter.LoadModel();
          }
        }
      }
    }

    public void DetachPresenters()
    {
      lock (synchRoot)
      {
        foreach (object id in ids)
        {
          IPresenter presenter = presenterById[id];
          if (presenter != null)
          {
            presenter.Detach();
          }
        }
      }
    }
  }
}
