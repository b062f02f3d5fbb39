/*
 * Base for objects kept once per context under a string key. Each static helper first resolves the
 * context of type ContextType through context.Get and throws ArgumentException when that yields
 * null, then works on that context's LocalContext. TryGet and Get only read, and Get also rejects
 * a missing entry; Install adds an entry and rejects a key that is already present; GetOrInstall
 * reads without a lock and locks the resolved context only when it has to create the entry.
 * Subclasses pass a CreateNew delegate so the helpers can build the element while holding that
 * lock.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Cfw.Core;

namespace Ralsanex.Cfw
{
  [Serializable]
  public abstract class ContextElement
  {
    /// <summary>
    /// Factory supplied by subclasses; its result is cast to ContextElementType, so it must return
    /// an instance of that type or the cast throws.
    /// </summary>
    protected delegate ContextElement CreateNew();

    /// <summary>
    /// Not serialized, so after deserialization the field is null and the Items getter builds a new
    /// dictionary on first use.
    /// </summary>
    [NonSerialized]
    private PropertiesDictionary items;

    protected ContextElement() { }

    protected static ContextElementType TryGet<ContextElementType, ContextType>(String key, IContext context)
      where ContextElementType : ContextElement
      where ContextType : IContext
    {
      IContext foundContext = context.Get<ContextType>();
      if (foundContext == null)
      {
        throw new ArgumentException("context is invalid");
      }

      ContextLocal contextLocal = foundContext.LocalContext;
      // Unlike Get, no null check is made, so a key with no entry comes back as null instead of
      // throwing.
      return (ContextElementType)contextLocal.Get(key);
    }

    protected static ContextElementType Get<ContextElementType, ContextType>(String key, IContext context)
      where ContextElementType : ContextElement
      where ContextType : IContext
    {
      IContext foundContext = context.Get<ContextType>();
      if (foundContext == null)
      {
        throw new ArgumentException("context is invalid");
      }

      ContextLocal contextLocal = foundContext.LocalContext;

      ContextElementType element = (ContextElementType)contextLocal.Get(key);

      if (element == null)
      {
        throw new ArgumentException("key has not been installed yet");
      }

      return element;
    }

    protected static ContextElementType GetOrInstall<ContextElementType, ContextType>(String key, IContext context, CreateNew createDelegate)
      where ContextElementType : ContextElement
      where ContextType : IContext
    {
      IContext lockedContext = context.Get<ContextType>();
      if (lockedContext == null)
      {
        throw new ArgumentException("context is invalid");
      }

      ContextLocal contextLocal = lockedContext.LocalContext;

      ContextElementType element = (ContextElementType)contextLocal.Get(key);

      // Fast path without a lock; the lock is taken only when the element seems absent.
      if (element == null)
      {
        // install - must lock as a whole
        lock (lockedContext)
        {
          // check again after waiting for lock in case another thread did this first
          element = (ContextElementType)contextLocal.Get(key);
          if (element == null)
          {
            // Created while holding the lock on the resolved context, so two threads cannot both
            // create and add an element for the same key.
            element = (ContextElementType)createDelegate();

            // Keeps the writes made while building the element from being reordered after the Add,
            // so an unlocked reader cannot see the entry before the element is fully built.
            System.Threading.Thread.MemoryBarrier();

            contextLocal.Add(key, element);
          }
        }
      }

      return element;
    }

    protected static ContextElementType Install<ContextElementType, ContextType>(String pKey, IContext context, CreateNew createDelegate)
      where ContextElementType : ContextElement
      where ContextType : IContext
    {
      IContext foundContext = context.Get<ContextType>();
      if (foundContext == null)
      {
        throw new ArgumentException("context is invalid");
      }

      // Locks the same object as GetOrInstall, so the ContainsKey check and the Add cannot
      // interleave with another install.
      lock (foundContext)
      {
        if (foundContext.LocalContext.ContainsKey(pKey))
        {
          throw new ArgumentException("Context element key already installed");
        }

        ContextElementType element = (ContextElementType)createDelegate();

        foundContext.LocalContext.Add(pKey, element);
        return element;
      }
    }

    public IDictionary<String, Object> Items
    {
      // lazy loading - get with class name
      get { if (items == null) { items = new PropertiesDictionary(this.GetType(), this); } return items; }
    }
  }
}
