/*
 * Gives controllers an activation flag that starts false and that any caller can read or set;
 * deriving from MarshalByRefObject lets instances be used by reference across application domain
 * boundaries.
 */
#region

using System;

#endregion

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// Base class for activatable controller object
    /// </summary>
    public class ActivatableCtrlBase : MarshalByRefObject, IActivationAware
    {
        protected ActivatableCtrlBase()
        {
            // Every new controller starts as not activated until a caller sets the flag.
            IsActivated = false;
        }

        #region IActivationAware Members

        public bool IsActivated { get; set; }

        #endregion
    }
}
