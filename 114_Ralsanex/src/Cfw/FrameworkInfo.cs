/*
 * Holds one record per framework context, made up of a Framework object and id maps for components
 * and contexts. It is installed in the FrameworkContext on the first Get and returned from there
 * afterwards.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Cfw.Core;
using Ralsanex.Kernos;

namespace Ralsanex.Cfw {
  internal sealed class FrameworkInfo : ContextElement {
    private const string ContextElementKey =
      "__Ralsanex.Cfw.FrameworkInfo";

    private FrameworkContext context;
    private Framework framework;
    private Dictionary<Guid, IComponent> componentsById = new Dictionary<Guid, IComponent>();
    private Dictionary<Guid, IContext> contextsById = new Dictionary<Guid, IContext>();

    private FrameworkInfo() {
      // The Framework is given this record at construction, so each record has its own Framework.
      framework = new Framework(this);
    }

    public static FrameworkInfo Get(IContext context) {
      return GetOrInstall<FrameworkInfo, FrameworkContext>(
        ContextElementKey, context,
        delegate() {
          FrameworkInfo result = new FrameworkInfo();
          result.context = context.Get<FrameworkContext>();
          return result;
        }
      );
    }

    public FrameworkContext Context {
      get {
        return context;
      }
    }

    /// <summary>
    /// The dictionaries are returned as they are, not as copies, and nothing here locks them.
    /// </summary>
    public Dictionary<Guid, IComponent> ComponentsById {
      get {
        return componentsById;
      }
    }

    public Dictionary<Guid, IContext> ContextsById {
      get {
        return contextsById;
      }
    }

    public Framework Framework {
      get {
        return framework;
      }
    }
  }
}
