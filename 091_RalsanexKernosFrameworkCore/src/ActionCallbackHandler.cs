/*
 * Declares a one-argument callback typed to EventArgs or subclasses.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public delegate void ActionCallbackHandler<TArgs>(TArgs args) where TArgs : EventArgs;
}
