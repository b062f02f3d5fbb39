/*
 * Base for framework components: it holds the required framework and an optional parent, and sends
 * status and configuration reads and writes to ComponentStatus, which keeps per-context state for
 * each component.
 */
using System;

namespace Ralsanex.Cfw {
  public abstract class BaseComponent: MarshalByRefObject, IComponent {
    protected IComponent parent;
    protected IFramework framework;

    /// <summary>
    /// The framework is required, but a null parent is allowed and marks a top-level component,
    /// which BaseRunnableComponent.Execute uses to skip parent bookkeeping.
    /// </summary>
    protected BaseComponent(IFramework framework, IComponent parent) {
      if (framework == null) {
        throw new ArgumentNullException("framework");
      }
      this.framework = framework;
      this.parent = parent;
    }

    public IComponent Parent {
      get {
        return parent;
      }
    }

    public IFramework Framework {
      get {
        return framework;
      }
    }
    
    public ComponentStatus GetStatus(IContext context){
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      return ComponentStatus.Get(this, context);
    }

    public virtual IConfig GetConfig(IContext context) {
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      // Reads the config from a cloned status snapshot; when none was stored, Config yields
      // BaseConfig.Empty rather than null.
      return ComponentStatus.Get(this, context).Config;
    }

    public virtual void SetConfig(IContext context, IConfig configuration) {
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      ComponentStatus.SetConfig(this, context, configuration);
    }

    public virtual IConfig CreateDefaultConfig(IContext context) {
      return BaseConfig.Empty;
    }

  }
}
