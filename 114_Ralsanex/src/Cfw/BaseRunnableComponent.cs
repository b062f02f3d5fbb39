/*
 * Runs a component once within a context and moves its status through running, then to completed,
 * interrupted or error. For the length of the run it lists the component among its parent's
 * running children. A listener can veto the run before it starts and is told the final status
 * afterwards, and business rules are verified just before the abstract Run is called.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Cfw.Core;

namespace Ralsanex.Cfw {
  public abstract class BaseRunnableComponent : BaseComponent, IRunnableComponent {
    protected BaseRunnableComponent(IFramework framework, IComponent parent)
      : base(framework, parent) {
    }

    protected abstract void Run(IContext context, IRunnableListener listener);

    public RunnableComponentStatus Execute(IContext context, IRunnableListener listener) {
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      bool parentChanged = false;
      // The run method comes from the component's CfwRunnableComponent data and decides below
      // whether a failure is rethrown (Synch) or only recorded in the status (Asynch).
      CfwRun runMethod = CfwRunnableComponent.Get((IRunnableComponent)this).RunMethod;
      try {
        RunnableComponentStatus status;
        ComponentStatus fails;
        try {
          status = RunnableComponentStatus.SetRunning(this, context);
          if (Parent != null) {
            parentChanged = true;
            ComponentStatus.UpdateRunningChildren(Parent, context, this, true);
          }
          if (listener != null && !listener.BeforeExecute(context, this, status)) {
            // the operation should be noted as interrupted.
            return RunnableComponentStatus.SetInterrupted(this, context);
          }
          BusinessRulesRepository.Get(context).Verify(context, this, new object[0]);
          this.Run(context, listener);
          // The flag is cleared before this removal so the finally block does not remove the child
          // a second time; on the error and veto paths it stays set, and the finally block does
          // the removal.
          if (parentChanged) {
            parentChanged = false;
            ComponentStatus.UpdateRunningChildren(Parent, context, this, false);
          }
          return RunnableComponentStatus.SetCompleted(this, context);
        } catch (Exception e) {
          fails = ComponentStatus.SetError(this, context, e);
          if (runMethod == CfwRun.Synch) {
            throw;
          }
          return (RunnableComponentStatus)fails;
        }
      } finally {
        try {
          if (listener != null) {
            listener.AfterExecute(context, this, (RunnableComponentStatus)ComponentStatus.Get(this, context));
          }
        } finally {
          if (parentChanged) {
            ComponentStatus.UpdateRunningChildren(Parent, context, this, false);
          }
        }
      }
    }

  }
}
