/*
 * Tracks unsaved-change state per control. Each control gets one manager, kept in a static weak
 * list and found from any descendant by walking Parent properties through reflection. Presenters
 * report themselves dirty or clean through SetDirty, and the manager raises Dirty when the first
 * presenter turns dirty and NotDirty when the last one is cleared. ResetPresenters reloads every
 * dirty presenter's model and then empties the set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ralsanex.Catalog
{
  /// <summary>
  /// DirtyStateManager
  /// </summary>
  public class DirtyStateManager
  {
    /// <summary>
    /// Held weakly, so a manager referenced nowhere else can be collected and then drops out of
    /// enumeration.
    /// </summary>
    protected static WeakList<DirtyStateManager> Managers =
      new WeakList<DirtyStateManager>();
    private object control;
    private List<IPresenter> dirties = new List<IPresenter>();
    private DirtyStateManager() { }

    public event EventHandler Dirty;
    public event EventHandler NotDirty;

    /// <summary>
    /// Matches controls by reference, so repeated calls for one control return the same manager
    /// while it stays alive.
    /// </summary>
    public static DirtyStateManager Create(object control)
    {
      DirtyStateManager manager = null;
      foreach (DirtyStateManager m in Managers)
      {
        if (m.control == control)
        {
          manager = m;
        }
      }
      if (manager == null)
      {
        manager = new DirtyStateManager();
        manager.control = control;
        Managers.Add(manager);
      }
      return manager;
    }

    /// <summary>
    /// Starts at control itself and climbs through GetParent until some ancestor has a manager;
    /// returns null when the chain ends without one.
    /// </summary>
    public static DirtyStateManager Get(object control)
    {
      DirtyStateManager manager = null;
      object child = control;
      while (manager == null && child != null)
      {
        foreach (DirtyStateManager m in Managers)
        {
          if (m.control == child)
          {
            manager = m;
            break;
          }
        }
        child = GetParent(child);
      }
      return manager;
    }

    public void ResetPresenters()
    {
      foreach (IPresenter p in dirties)
      {
        p.LoadModel();
      }
      ClearDirtyFlag();
    }

    public void ClearDirtyFlag()
    {
      dirties.Clear();
      if (NotDirty != null)
      {
        NotDirty(this, EventArgs.Empty);
      }
    }

    public void SetDirty(bool dirty)
    {
      if (dirty)
      {
        if (Dirty != null)
        {
          Dirty(this, EventArgs.Empty);
        }
      }
      else
      {
        if (NotDirty != null)
        {
          NotDirty(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Duplicates are ignored, so events fire only on transitions: marking A then B dirty raises
    /// Dirty once, and NotDirty comes only after both are cleared.
    /// </summary>
    public void SetDirty(IPresenter presenter, bool dirty)
    {
      if (dirty)
      {
        if (!dirties.Contains(presenter))
        {
          dirties.Add(presenter);
          if ((dirties.Count == 1) && (Dirty != null))
          {
            Dirty(this, EventArgs.Empty);
          }
        }
      }
      else if (dirties.Contains(presenter))
      {
        dirties.Remove(presenter);
        if ((dirties.Count == 0) && (NotDirty != null))
        {
          NotDirty(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Caches the last Parent property found and reuses it for any element whose type derives from
    /// its declaring type, skipping the reflection search along a chain of similar controls.
    /// </summary>
    private static PropertyInfo lastPropInfo;
    private static object GetParent(object element)
    {
      if (element == null)
      {
        return null;
      }
      Type elemType = element.GetType();
      if (lastPropInfo != null && lastPropInfo.DeclaringType.IsAssignableFrom(elemType))
      {
        return lastPropInfo.GetValue(element, null);
      }
      PropertyInfo pi = elemType.GetProperty("Parent");
      while (pi == null && elemType.BaseType != typeof(object))
      {
        elemType = elemType.BaseType;
        pi = elemType.GetProperty("Parent");
      }
      lastPropInfo = pi;
      if (pi == null)
      {
        return null;
      }
      return pi.GetValue(element, null);
    }
  }
}
