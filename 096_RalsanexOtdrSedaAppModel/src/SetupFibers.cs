/*
 * A list of SetupFiber entries whose Clone builds a new list holding SetupFiber.Clone() of each
 * entry instead of the same objects.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class SetupFibers : List<SetupFiber>, ICloneable
    {
        public SetupFibers() { }

        public Object Clone()
        {
            SetupFibers setupFibers = new SetupFibers();
            foreach (SetupFiber setupFiber in this)
            {
                setupFibers.Add((SetupFiber)setupFiber.Clone());
            }

            return setupFibers;
        }
    }
}
