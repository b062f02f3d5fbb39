/*
 * Base for runnable units of work; the argument overload ignores its arguments and just calls the
 * parameterless Execute.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public abstract class Action
    {
        #region Public Methods

            public abstract void Execute();

            public virtual void Execute(params Object[] arguments)
            {
                Execute();
            }

        #endregion // Public Methods
    }
}
